/*
 * Tutorial step completed after an "AmmoPick" event arrives while the component is enabled; the
 * event sets a flag that the next CheckIfHappening poll acts on.
 */
using UnityEngine;
using UnityEngine.Events;

public class PickUpTutorial : Tutorial
{
    public int ammoId;
    bool picked;

    void OnEnable()
    {
        EventManager.StartListening("AmmoPick", OnAmmoPicked);
    }

    void OnDisable()
    {
        EventManager.StopListening("AmmoPick", OnAmmoPicked);
    }

    public override void CheckIfHappening()
    {
        if (picked)
        {
            TutorialManager.Instance.CompleteTutorial();
        }
    }

    void OnAmmoPicked()
    {
         picked =true;

        Debug.Log("Ammo Picked");
    }
}

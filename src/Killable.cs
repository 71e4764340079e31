/*
 * Damageable pickup: the TakeDamage overloads do nothing here so subclasses can override them, and
 * PickUp reports objective progress when isObjective is set before destroying the GameObject.
 */
using UnityEngine;
using QuestSystem;

public class Killable : MonoBehaviour,ICollectable
{

    private CollectionObjectives objectiveScript;

    public bool isObjective = true;
    public virtual void TakeDamage(float damageAmount, Vector3 damagePoint) { }

    public virtual void TakeDamage(float damageAmount) { }
    void Awake()
    {
      objectiveScript = GetComponentInParent<CollectionObjectives>();
    }

    public void PickUp()
    {
        if (isObjective)
        {
            objectiveScript.UpdateProgress();
        }
        Destroy(gameObject);
    }
}

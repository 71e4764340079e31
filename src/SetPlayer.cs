/*
 * In Awake, deactivates every player except the selected one. In mode 2 it also gives LevelManager
 * a companion: characters 1 to 3 get Companion[1], and all others get Companion[0].
 */
using UnityEngine;

public class SetPlayer : MonoBehaviour
{
    public GameObject[] Players;
    public GameObject[] Companion;

    void Awake()
    {
        // selectedCharacter is 1-based, so Players[i] stays active only when i + 1 matches it.
        for (int i = 0; i < Players.Length; i++)
        {
            if (i + 1 != GameManager.Instance.selectedCharacter) Players[i].SetActive(false);
        }
        print("character: " + GameManager.Instance.selectedCharacter);
        if (GameManager.Instance.isMode2)
        {
            if (GameManager.Instance.selectedCharacter <= 3)
            {
                GetComponent<LevelManager>().playerCompanion = Companion[1];
            }
            else
            {
                GetComponent<LevelManager>().playerCompanion = Companion[0];
            }
        }

    }

}

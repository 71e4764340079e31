/*
 * Registers itself as Instance in Start and activates the quest for the current level, with level
 * 1 mapping to quest[0].
 */
using UnityEngine;
using QuestSystem;

public class QuestManager : MonoBehaviour
{
 
    private static QuestManager _instance;

    
    public Quest[] quest;
    public static QuestManager Instance
    {
        get { return _instance; }
    }

    void Start()
    {
        _instance = this;

        quest[GameManager.Instance.CurrentLevel-1].gameObject.SetActive(true); //change acc to level prefab 
        
    }
}

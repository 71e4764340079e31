/*
 * Base objective that stores its inspector text and state flags and exposes them read-only.
 * Subclasses set isComplete in CheckProgress and then call the base version. When complete, the
 * base version plays the level-complete clip at the objective's position and deactivates its
 * GameObject.
 */
using UnityEngine;
using QuestSystem;

public class QuestObjective : MonoBehaviour, IQuestObjective
{
    [SerializeField]
    
    protected string name;
    [SerializeField]
    protected string description;
    [SerializeField]
    protected string descriptionEnd;
    [SerializeField]
    protected bool isComplete;
    [SerializeField]
    protected bool isFailed;
    [SerializeField]
    protected bool isBonus;
    private Quest quest;

    public string Name
    {
        get { return name; }
    }

    public string Description
    {
        get { return description; }
    }

    public string DescriptionEnd
    {
        get { return descriptionEnd; }
    }

    public bool IsComplete
    {
        get { return isComplete; }
    }

    public bool IsFailed
    {
        get { return isFailed; }
    }

    public bool IsBonus
    {
        get { return isBonus; }
    }

    private void Start()
    {
        quest = GetComponentInParent<Quest>();
    }
    /// <summary>
    /// Empty hook that objectives override to recompute isComplete.
    /// </summary>
    public virtual void UpdateProgress()
    {

    }

    public virtual void CheckProgress()
    {
        if(isComplete)
        {
            AudioSource.PlayClipAtPoint(LevelManager.Instance.SFX_Elements.LevelCompleteSFX, transform.position);
            // Deactivation also runs subclass OnDisable, which KillEnemyObjective uses to stop
            // listening.
            this.gameObject.SetActive(false);
            
            
        }
    }
}

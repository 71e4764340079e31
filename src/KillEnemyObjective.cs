/*
 * Kill-count objective: while enabled it counts "EnemyKilled" events and marks itself complete
 * once the count reaches killAmount.
 */
using UnityEngine;

public class KillEnemyObjective : QuestObjective
{
    [SerializeField] 
    private int killAmount;

    private int currentKill;

    public KillEnemyObjective()
    {
        // Serialized inspector values replace this default when Unity loads the object.
        killAmount = 0;
    }

    private void OnEnable()
    {
        EventManager.StartListening("EnemyKilled", OnEnemyKilled);
    }

    private void OnDisable()
    {
        EventManager.StopListening("EnemyKilled",OnEnemyKilled);
    }
    private void OnEnemyKilled()
    {
        currentKill += 1;

        UpdateProgress();
    }

    public override void UpdateProgress()
    {
        // For example, with killAmount 3 the third event sets isComplete.
        if (currentKill >= killAmount)
            isComplete = true;


        else

            isComplete = false;
    }

    public override void CheckProgress()
    {


        // Once the objective is complete or failed, the objective text is left alone and the base
        // check is skipped.
        if (isFailed || isComplete)
            return;
        LevelManager.Instance.Game_Elements.objectivesText.text = Description;
        
       

        base.CheckProgress();
    }

    public void ObjectiveFailed()
    {
        isFailed = true;
    }
}

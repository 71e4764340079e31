/*
 * Runs a level's enemies as a sequence of groups, with the first group activated on Start. Each
 * death reported through OnEnemyDie counts toward the active group. When that group's count is
 * reached, the next group is activated; after the last, the level's Objectives are set to zero and
 * LevelManager checks the result. Start also sends the total enemy count to the kill counter.
 */
using UnityEngine;

[System.Serializable]
public class EnemyGroups
{
    public GameObject enemyGroup;
    public int enemiesInGroup;
}

public class LevelsScript : MonoBehaviour {

    public EnemyGroups[] enemiesGroups;
    public int currentEnemyGroup;
    public int currentGroupEnemiesDiedCount;
    public GameObject Rescue;

    // Use this for initialization
    void Start ()
    {
        currentEnemyGroup = 0;
        enemiesGroups[currentEnemyGroup].enemyGroup.SetActive(true);
        currentGroupEnemiesDiedCount = 0;
        int totalEnemies = 0;
        for(int i=0; i < enemiesGroups.Length; ++i)
        {
            totalEnemies +=  enemiesGroups[i].enemiesInGroup;
        }
        // Sums every group's expected size; groups of 3 and 5 give 8, which SetKillCount(0) shows
        // as 0/8.
        LevelManager.Instance.currentLevelMaxEnemies = totalEnemies;
        LevelManager.Instance.SetKillCount(0);
    }

    public void OnEnemyDie()
    {
        print("here on enemy die");
        currentGroupEnemiesDiedCount++;
        Preferences.Instance.Coins += 150;
        LevelManager.Instance.SetKillCount(1);

        if(GameManager.Instance.CurrentLevel == 3 && GameManager.Instance.isMode2)
        {
            print("here in check: "+LevelManager.Instance.Objectives+currentGroupEnemiesDiedCount);
            // In level 3 of mode 2, the fourth death in the current group shows Rescue, if one is
            // assigned.
            if (currentGroupEnemiesDiedCount == 4 && Rescue)
            {
                Rescue.SetActive(true);
            }
        }
       
        if (enemiesGroups[currentEnemyGroup].enemiesInGroup <= currentGroupEnemiesDiedCount)
        {
            currentEnemyGroup++;

            if (currentEnemyGroup < enemiesGroups.Length)
            {
                enemiesGroups[currentEnemyGroup].enemyGroup.SetActive(true);
                currentGroupEnemiesDiedCount = 0;
            }
            else
            {
                // Setting Objectives to 0 makes OnLevelCheck take its win branch.
                LevelManager.Instance.Objectives = 0;
                LevelManager.Instance.OnLevelCheck();
            }
        }
    }
}

/*
 * Runs a sequence of objectives one at a time. Once startQuest is set, Update polls the current
 * objective's CheckProgress, with a two-second gap after each advance. UpdateObjective either
 * moves to the next objective or, on the last one, marks the quest and the game as over and
 * informs LevelManager. Only the current objective's GameObject is kept active.
 */
using UnityEngine;
using System.Collections.Generic;

namespace QuestSystem
{
    public class Quest : MonoBehaviour
    {
        [SerializeField]
        public QuestInformation questInfo;
        public List<QuestObjective> objectives;

		/// <summary>
		/// Seconds since the last advance; starting at 0 also holds off checks for the first two
		/// seconds after start.
		/// </summary>
		float timer = 0.0f;
		float timeBetweenNextObjective = 2.0f;
        [HideInInspector]
        public int currentObjective;
        public bool startQuest = false;
        
        public QuestInformation QuestInfo
        {
            get
            {
                return questInfo;
            }
        }

        void Start()
        {
            currentObjective = 0;

            // Requires at least one objective in the list.
            objectives[currentObjective].gameObject.SetActive(true);
        }

        void Update()
        {
            timer += Time.deltaTime;

            // Checking pauses for 2 seconds after an objective advances, and stops once the quest completes.
            if (questInfo.QuestCompleted || timer <= timeBetweenNextObjective)
            {
                return;
            }

            if (startQuest)
            {  
                objectives[currentObjective].CheckProgress();

                if (objectives[currentObjective].IsComplete)
                {
                    UpdateObjective();
                }
            }
        }

        public void UpdateObjective()
        {
        
            // With three objectives, index 2 is the last, so 2 >= 2 finishes the quest.
            if (currentObjective >= objectives.Count-1 && !GameManager.Instance.gameover)
            {
                  questInfo.QuestCompleted = true;
                    GameManager.Instance.gameover = true;

                
                LevelManager.Instance.Game_Elements.objectivesText.text = "Succssess";
                LevelManager.Instance.Objectives--;
                LevelManager.Instance.OnLevelCheck();
                Debug.Log("QuestCompleted");
                if (GameManager.Instance.CurrentLevel == 1)
                {
                        Debug.Log("Objectives");
                }
            }
            else
            {
                currentObjective += 1;

                // Every objective is deactivated first so that only the new current one is left
                // active.
                for (int i = 0; i < objectives.Count; i++)
                {
                    objectives[i].gameObject.SetActive(false);
                }
                LevelManager.Instance.Game_Elements.objectivesText.text = "Objective : \n" + objectives[currentObjective].Description;
                objectives[currentObjective].gameObject.SetActive(true);

                // Resetting the timer starts the two-second gap before the new objective is
                // checked.
                timer = 0f;
            }
        }
        void NextObjective()
        {
        }

        private bool CheckOverallProgress()
        {
            for(int i = 0; i < objectives.Count; i++)
            {
                // Bonus objectives are ignored, and an empty list counts as complete.
                if (!objectives[i].IsComplete && !objectives[i].IsBonus)
                {
                    return false;
                }
            }
            return true;
        }


    }
}

/*
 * Counts collected items toward collectAmount and shows its description while the objective is
 * still active.
 */
using UnityEngine;

namespace QuestSystem
{
    public class CollectionObjectives : QuestObjective
    {
        [SerializeField]
        private int collectAmount;

        private int currentCollected;

        /// <summary>
        /// Each call counts one item. With collectAmount 3, the third call sets isComplete.
        /// </summary>
        public override void UpdateProgress()
        {
            currentCollected += 1;
            if (currentCollected >= collectAmount)
                isComplete = true;
        }

        /// <summary>
        /// Once failed or complete, it stops updating the text and skips the base check.
        /// </summary>
        public override void CheckProgress()
        {
            if (isFailed || isComplete)
                return;
            LevelManager.Instance.Game_Elements.objectivesText.text = Description;

            base.CheckProgress();
        }
    }
}

/*
 * Serializable quest text (name, summary, hint and dialogue) plus a completion flag, edited in the
 * inspector as a nested field of Quest.
 */
using UnityEngine;

namespace QuestSystem
{
    [System.Serializable]
    public class QuestInformation : IQuestInformation
    {
        [SerializeField]
        private bool questCompleted;

        //Quest Name
        [SerializeField]
        private string name = string.Empty;

        //Small Summary
        [SerializeField]
        private string summary = string.Empty;

        //Give Hint
        [SerializeField]
        private string hint = string.Empty;

        [SerializeField]        
        private string dialogue = string.Empty;

        public string Name { get { return name; } }

        public string Summary { get { return summary; } }

        public string Hint { get { return hint; } }

        public string Dialogue { get { return dialogue; } }

        /// <summary>
        /// The only writable member; Quest sets it when finishing and checks it to stop its Update
        /// polling.
        /// </summary>
        public bool QuestCompleted
        {
            get
            {
                return questCompleted;
            }

            set
            {
                questCompleted = value;
            }
        }

    }
}

/*
 * Exposes source, quest and chain-quest integer IDs through read-only properties.
 */
using UnityEngine;

namespace QuestSystem
{
    public class QuestIdenifier : IQuestIdentifier
    {
        private int sourceID;
        private int questID;
        private int chainQuestID;


        public int SourceID { get { return sourceID; } }
        public int QuestID { get { return questID; } }
        public int ChainQuestID { get { return chainQuestID; } }
    }
}

/*
 * Declares contracts only: a pick-up action, an objective's text, state flags and progress calls,
 * a quest's three IDs, and a quest's texts with a completion flag.
 */
namespace QuestSystem
{
    public interface ICollectable
    {
        void PickUp();
    }

    public interface IQuestObjective
    {
        string Name { get; }
        string Description { get; }
        string DescriptionEnd { get; }
        bool IsComplete { get; }
        bool IsFailed { get; }
        bool IsBonus { get; }
        void UpdateProgress();
        void CheckProgress();
    }

    public interface IQuestIdentifier
    {
        int SourceID { get; }
        int QuestID { get; }
        int ChainQuestID { get; }
    }

    public interface IQuestInformation
    {
        string Name { get; }
        string Summary { get; }
        string Hint { get; }
        string Dialogue { get; }
        /// <summary>
        /// The one settable member in these interfaces; everything else is read-only.
        /// </summary>
        bool QuestCompleted { get; set; }
    }
}

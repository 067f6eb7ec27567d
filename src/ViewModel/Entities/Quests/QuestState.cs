/*
 * Three quest states, 0 to 2, each with an alias name of equal value.
 */
namespace ViewModel.Entities.Quests
{
    /// <summary>
    /// A quest's state.
    /// </summary>
    public enum QuestState
    {
        Available = 0,
        QuestReceived = Available,

        Started = 1,
        Starting = Started,

        Completed = 2,
        QuestCompleted = Completed
    }
}

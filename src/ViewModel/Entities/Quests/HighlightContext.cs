namespace ViewModel.Entities.Quests
{
    /// <summary>
    /// The quest (and objective) an element of the UI is highlighted for.
    /// </summary>
    public class HighlightContext
    {
        public Quest Quest { get; set; }

        /// <summary>
        /// The objective, or null for the whole quest.
        /// </summary>
        public QuestObjective QuestObjective { get; set; }
    }
}

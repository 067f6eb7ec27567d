namespace ViewModel.Entities.Quests
{
    /// <summary>
    /// One thing a quest asks for, and how far the lord got.
    /// </summary>
    public class QuestObjective
    {
        public QuestObjective()
        {
            SkipPrice = new ResourcePack();
        }

        public string ObjectiveText { get; set; }

        public int CompletedObjectiveCout { get; set; }

        public int RequiredObjectiveCout { get; set; }

        public bool IsCompleted
        {
            get { return CompletedObjectiveCout >= RequiredObjectiveCout; }
        }

        /// <summary>
        /// Whether the counter is shown.
        /// </summary>
        public bool ShowProgress { get; set; }

        public bool CanSkip { get; set; }

        public ResourcePack SkipPrice { get; set; }

        /// <summary>
        /// The caption of the button that leads to the objective; empty when there is none.
        /// </summary>
        public string QuickActionText { get; set; }
    }
}

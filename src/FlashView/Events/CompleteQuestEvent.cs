/*
 * UI event carrying a quest to complete and the index of the chosen decision.
 */
namespace FlashView.Events
{
    using ViewModel.Entities.Quests;

    internal class CompleteQuestEvent : UiEvent
    {
        public Quest Quest;

        public int DecisionIndex;

        /// <summary>
        /// With no decision given, the index defaults to 0.
        /// </summary>
        public CompleteQuestEvent(Quest quest) : this(quest, 0)
        {
        }

        public CompleteQuestEvent(Quest quest, int decisionIndex)
        {
            Quest = quest;
            DecisionIndex = decisionIndex;
        }
    }
}

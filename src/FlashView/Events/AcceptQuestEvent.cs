/*
 * UI event that carries one quest, in a public field, to its handler.
 */
namespace FlashView.Events
{
    using ViewModel.Entities.Quests;

    internal class AcceptQuestEvent : UiEvent
    {
        public Quest Quest;

        public AcceptQuestEvent(Quest quest)
        {
            Quest = quest;
        }
    }
}

/*
 * Turns the quest window's button events into calls on the quests handler. The constructor
 * subscribes four handlers to the dispatcher. Each handler maps the view quest back to its model
 * quest by position, then passes it on, with the objective's position where one is named. A view
 * quest missing from the tracker's list, or whose position is past the handler's list, makes the
 * action do nothing. The mapping holds only while QuestController keeps both lists in the same
 * order.
 */
using ModelData.Quests;
using ViewModel;
using ViewModel.Entities.Quests;
using ModelQuest = ModelData.Quest;
using ViewQuest = ViewModel.Entities.Quests.Quest;

namespace ViewControllers.Controllers
{
    /// <summary>
    /// Sends what the lord does in the quest window: accept, take the reward, skip an objective,
    /// do an objective's quick action. The tracker's list holds the quests in the handler's
    /// order, so a view quest's place names its quest.
    /// </summary>
    public class QuestActionsController
    {
        private readonly IQuestsHandler _questsHandler;
        private readonly IGameScreenDispatcher _dispatcher;

        public QuestActionsController(IQuestsHandler questsHandler, IGameScreenDispatcher dispatcher, ObjectMapper<ModelQuest, ViewQuest> questMapper)
        {
            _questsHandler = questsHandler;
            _dispatcher = dispatcher;
            // Nothing in this class unsubscribes these handlers.
            dispatcher.AcceptQuest += OnAcceptQuest;
            dispatcher.CompleteQuest += OnCompleteQuest;
            dispatcher.SkipObjective += OnSkipObjective;
            dispatcher.QuickActionObjective += OnQuickActionObjective;
        }

        private ModelQuest GetQuest(ViewQuest quest)
        {
            // With tracker list [A, B, C] and handler list [a, b, c], view quest B gives index 1
            // and so model quest b.
            int index = _dispatcher.ViewModels.Quests.IndexOf(quest);
            // A negative index means the view quest isn't in the list. An index past the handler's
            // count means the lists are out of step. Both give null instead of throwing.
            if (index < 0 || index >= _questsHandler.Quests.Count)
                return null;
            return _questsHandler.Quests[index];
        }

        private void OnAcceptQuest(ViewQuest quest)
        {
            ModelQuest modelQuest = GetQuest(quest);
            if (modelQuest != null)
                _questsHandler.AcceptQuest(modelQuest);
        }

        private void OnCompleteQuest(ViewQuest quest, int decisionIndex)
        {
            ModelQuest modelQuest = GetQuest(quest);
            if (modelQuest != null)
                _questsHandler.CompleteQuest(modelQuest, decisionIndex);
        }

        private void OnSkipObjective(ViewQuest quest, QuestObjective objective)
        {
            ModelQuest modelQuest = GetQuest(quest);
            if (modelQuest != null)
                _questsHandler.SkipObjective(modelQuest, quest.Objectives.IndexOf(objective));
        }

        private void OnQuickActionObjective(ViewQuest quest, QuestObjective objective)
        {
            ModelQuest modelQuest = GetQuest(quest);
            if (modelQuest != null)
                _questsHandler.QuickAction(modelQuest, quest.Objectives.IndexOf(objective));
        }
    }
}

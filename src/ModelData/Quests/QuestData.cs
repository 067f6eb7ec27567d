using Lobby.GameServer;
using Lobby.Model.Auth;
using ModelData.BasicTypes;

namespace ModelData.Quests
{
    /// <summary>
    /// The quests' state in the player's model, and the requests that change it; they are queued
    /// for the Objects synchronization state, as the console's objective request is.
    /// </summary>
    public class QuestData
    {
        private readonly ActionManager _actionManager;
        private readonly ModelData _modelData;

        public QuestData(ActionManager actionManager, ModelData modelData, UserInfo userInfo)
        {
            _actionManager = actionManager;
            _modelData = modelData;
        }

        /// <summary>
        /// The quests given to the lord and not yet rewarded.
        /// </summary>
        public Keeper<Quest> ActiveQuests
        {
            get { return _modelData.ActiveQuests; }
        }

        public void Accept(Quest quest)
        {
            Send(new Request("AcceptQuest", _actionManager.PrettyJson).Add("questId", quest.Id));
        }

        public void Complete(Quest quest, int decisionIndex)
        {
            Send(new Request("CompleteQuest", _actionManager.PrettyJson).Add("questId", quest.Id).Add("decision", decisionIndex));
        }

        /// <summary>
        /// Completes the objective for gold.
        /// </summary>
        public void SkipObjective(Quest quest, Objective objective)
        {
            Send(new Request("SkipObjective", _actionManager.PrettyJson).Add("questId", quest.Id).Add("objective", objective.index));
        }

        /// <summary>
        /// Asks the server to do the objective's quick action.
        /// </summary>
        public void QuickAction(Quest quest, Objective objective)
        {
            Send(new Request("QuestQuickAction", _actionManager.PrettyJson).Add("questId", quest.Id).Add("objective", objective.index));
        }

        private void Send(Request request)
        {
            _actionManager.AddRequest(request, SynchronizationState.Objects);
        }
    }
}

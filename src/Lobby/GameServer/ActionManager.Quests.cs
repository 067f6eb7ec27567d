using ModelData.Quests;

namespace Lobby.GameServer
{
    /// <summary>
    /// The quests' handler, kept apart as it needs the quests' part of the model.
    /// </summary>
    public partial class ActionManager
    {
        private QuestsHandler _questsHandler;

        /// <summary>
        /// Takes the handler that follows the quests of the model.
        /// </summary>
        public void AssignQuestHandler(QuestsHandler questsHandler)
        {
            _questsHandler = questsHandler;
        }
    }
}

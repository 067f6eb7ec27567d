using Lobby.GameServer;

namespace ModelData
{
    /// <summary>
    /// A debug request: sets the progress of one objective of an active quest.
    /// </summary>
    public class ForceCompleteObjectiveRequest : Request
    {
        public ForceCompleteObjectiveRequest(Quest quest, Objective objective, int value, bool prettyJson)
            : base("ForceCompleteObjective", prettyJson)
        {
            Add("questId", quest.Id);
            Add("objective", objective.index);
            Add("value", value);
        }
    }
}

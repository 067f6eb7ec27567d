using System;
using ModelData.BasicTypes;

namespace ModelData
{
    /// <summary>
    /// The player's matchmaking as the server sends it apart from the model, and the state the
    /// client shows for it.
    /// </summary>
    public class MatchMaking : ModelDataObject
    {
        public MatchList MatchList;
        /// <summary>
        /// The queue's counts, sent only to testers; null until then.
        /// </summary>
        public QueueStatistics Statistics;

        /// <summary>
        /// Raised when the client's matchmaking state changes.
        /// </summary>
        public event Action<MatchState> MatchmakingChangeStateEvent;

        public MatchMaking()
        {
            MatchList = new MatchList();
        }

        /// <summary>
        /// The player's only session, or null when there is none.
        /// </summary>
        public Match GetSingleMatch()
        {
            if (MatchList.Count == 0)
            {
                return null;
            }
            return MatchList[0];
        }

        public void EmitMatchmakingChangeStateEvent(MatchState state)
        {
            if (MatchmakingChangeStateEvent != null)
            {
                MatchmakingChangeStateEvent(state);
            }
        }
    }
}

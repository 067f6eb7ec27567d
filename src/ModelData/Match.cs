using System;
using CastleTypes.Utils;
using ModelData.BasicTypes;

namespace ModelData
{
    /// <summary>
    /// A matchmaking session of the player as the server reports it. Each update that changes a
    /// value raises OnPropertiesChangeEvent.
    /// </summary>
    public class Match
    {
        public string MatchID;
        public string MapName;

        /// <summary>
        /// A MatchProgress value.
        /// </summary>
        public int Progress;

        /// <summary>
        /// Above 0 while the server keeps the session.
        /// </summary>
        public int IsValid;

        /// <summary>
        /// Changes when the server starts another game in the same session.
        /// </summary>
        public int GameId;

        /// <summary>
        /// The battle's session, given once the players are gathered.
        /// </summary>
        public string SessionID;

        /// <summary>
        /// Set when the player cancels, before the server confirms it.
        /// </summary>
        public bool Canceled;

        /// <summary>
        /// The seconds a search for this map takes on average; 0 while the server has no figure.
        /// </summary>
        public int AverageTime;

        /// <summary>
        /// How loaded the matchmaking server is: 0 normal, 1 busy, 2 overloaded.
        /// </summary>
        public int ServerState;

        public event Action OnPropertiesChangeEvent;

        /// <summary>
        /// Forgets the reported progress, so the next report counts as news.
        /// </summary>
        public void ResetProgress()
        {
            Progress = (int)MatchProgress.Idle;
        }

        public void Update(JSONNode node)
        {
            if (ModelDataObject.ReadFields(this, node) && OnPropertiesChangeEvent != null)
            {
                OnPropertiesChangeEvent();
            }
        }
    }
}

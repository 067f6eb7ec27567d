using System;
using ViewModel.Entities;

using ViewModel.Utils;

namespace ViewModel.Models
{
    /// <summary>
    /// The match the matchmaking works on. Every change of a value raises <see cref="Changed"/>.
    /// </summary>
    public class MatchInfo
    {
        private Map _map;
        private float _acceptTime;
        private float _averageTime;
        private bool _isManeures;
        private MatchmakingServerState _serverState;
        private int _maxReadyPlayers;
        private Hero _matchMakingHero;

        public event Action<MatchInfo> Changed;

        public Map Map
        {
            get { return _map; }
            set { Set(ref _map, value); }
        }

        /// <summary>
        /// The seconds the players have to accept the match.
        /// </summary>
        public float AcceptTime
        {
            get { return _acceptTime; }
            set { Set(ref _acceptTime, value); }
        }

        /// <summary>
        /// The seconds a search takes on average.
        /// </summary>
        public float AverageTime
        {
            get { return _averageTime; }
            set { Set(ref _averageTime, value); }
        }

        /// <summary>
        /// Whether the match is a manoeuvre (a training session).
        /// </summary>
        public bool IsManeures
        {
            get { return _isManeures; }
            set { Set(ref _isManeures, value); }
        }

        public MatchmakingServerState ServerState
        {
            get { return _serverState; }
            set { Set(ref _serverState, value); }
        }

        /// <summary>
        /// How many players of a team can be ready.
        /// </summary>
        public int MaxReadyPlayers
        {
            get { return _maxReadyPlayers; }
            set { Set(ref _maxReadyPlayers, value); }
        }

        /// <summary>
        /// The hero the lord goes into the match with, or null.
        /// </summary>
        public Hero MatchMakingHero
        {
            get { return _matchMakingHero; }
            set { Set(ref _matchMakingHero, value); }
        }

        private void Set<T>(ref T field, T value)
        {
            if (!Fields.Assign(ref field, value))
                return;
            var handler = Changed;
            if (handler != null)
                handler(this);
        }
    }
}

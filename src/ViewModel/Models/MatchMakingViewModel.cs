using System;
using ViewModel.Entities;
using ViewModel.Utils;

namespace ViewModel.Models
{
    /// <summary>
    /// The state of the matchmaking and its timings.
    /// </summary>
    public class MatchMakingViewModel
    {
        private MatchmakingState _state;
        private MatchStatistics _matchStatistics = new MatchStatistics();

        public MatchMakingViewModel()
        {
            MatchInfo = new MatchInfo();
        }

        public event Action StateChanged;

        public event Action StatisticsChanged;

        public MatchmakingState State
        {
            get { return _state; }
            set
            {
                if (_state == value)
                    return;
                _state = value;
                EventHelper.Invoke(StateChanged);
            }
        }

        /// <summary>
        /// Whether the lord is in the matchmaking.
        /// </summary>
        public bool IsActive
        {
            get { return _state != MatchmakingState.None; }
        }

        public MatchInfo MatchInfo { get; private set; }

        /// <summary>
        /// The queues of the matchmaking (for the debug window); setting them raises
        /// <see cref="StatisticsChanged"/>.
        /// </summary>
        public MatchStatistics MatchStatistics
        {
            get { return _matchStatistics; }
            set
            {
                _matchStatistics = value;
                EventHelper.Invoke(StatisticsChanged);
            }
        }

        /// <summary>
        /// Whether a session left can be joined again.
        /// </summary>
        public bool IsReconnectSupport { get; set; }

        /// <summary>
        /// The seconds to answer an invitation into a party.
        /// </summary>
        public float AcceptPartyTime { get; set; }

        /// <summary>
        /// The seconds to answer the offer to join a session again.
        /// </summary>
        public float ReconnectTime { get; set; }

        /// <summary>
        /// The seconds the tambur lasts.
        /// </summary>
        public float TamburTime { get; set; }

        /// <summary>
        /// The seconds to pick a hero in the tambur.
        /// </summary>
        public float TamburSelectHeroTime { get; set; }
    }
}

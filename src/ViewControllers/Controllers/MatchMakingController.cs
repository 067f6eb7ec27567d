using System.Collections.Generic;
using System.Linq;
using CastleTypes;
using ModelData;
using ModelData.BasicTypes;
using ModelData.Influence2Logic;
using ViewModel;
using ViewModel.Entities;
using ViewModel.Models;
using Hero = ViewModel.Entities.Hero;
using Map = ViewModel.Entities.Map;

namespace ViewControllers.Controllers
{
    /// <summary>
    /// The start-game panel's side of the matchmaking: starts, cancels, accepts and rejoins the
    /// session the screens ask for, and shows the session's state, map and hero as the model's
    /// matchmaking reports them, and the queue's counts when the server sends them.
    /// </summary>
    public class MatchMakingController
    {
        private readonly IComponentsAccessor _accessors;
        private readonly IMatchmakingInfluence _matchmakingInfluence;
        private readonly ObjectMapper<ModelData.Hero, Hero> _heroMapper;
        private readonly List<AdvMapDescription> _maps;
        private readonly MatchMakingViewModel _matchMakingViewModel;
        private readonly MatchmakingSettings _settings;
        private readonly MapsViewModel _mapsViewModel;
        private QueueStatistics _statistics;
        private MatchState _state;
        private int _gameId;

        public MatchMakingController(IComponentsAccessor accessors, IGameScreenDispatcher dispatcher, IMatchmakingInfluence matchmakingInfluence,
            MatchmakingSettings matchmakingSettings, ObjectMapper<AdvMapDescription, Map> mapMapper,
            ObjectMapper<ModelData.Hero, Hero> heroMapper, List<AdvMapDescription> maps)
        {
            _accessors = accessors;
            _matchmakingInfluence = matchmakingInfluence;
            _heroMapper = heroMapper;
            _maps = maps;
            _matchMakingViewModel = dispatcher.ViewModels.MatchMaking;
            _settings = matchmakingSettings;
            _mapsViewModel = dispatcher.ViewModels.Maps;
            OnSettingsChanged(matchmakingSettings);
            matchmakingSettings.OnPropertiesChangeEvent += OnSettingsChanged;

            _accessors.MatchMaking.MatchmakingChangeStateEvent += OnMatchStateChanged;
            _accessors.MatchMaking.OnPropertiesChangeEvent += OnMatchMakingChanged;

            dispatcher.StartSession += OnStartSession;
            dispatcher.CancelMachmaking += OnCancelMatchmaking;
            dispatcher.MachmakingAccepted += OnMatchmakingAccepted;
            dispatcher.MachmakingReconnected += OnMatchmakingReconnected;
        }

        private void OnSettingsChanged(ModelDataObject settings)
        {
            _matchMakingViewModel.MatchInfo.AcceptTime = _settings.AcceptTime;
            _matchMakingViewModel.IsReconnectSupport = _settings.IsReconnectSupport;
            _matchMakingViewModel.ReconnectTime = _settings.ReconnectTime;
            _matchMakingViewModel.AcceptPartyTime = _settings.AcceptPartyTime;
            _matchMakingViewModel.TamburTime = _settings.TamburTime;
            _matchMakingViewModel.TamburSelectHeroTime = _settings.TamburSelectHeroTime;
        }

        /// <summary>
        /// The counts come as a part of the matchmaking the first time, then change in place.
        /// </summary>
        private void OnMatchMakingChanged(ModelDataObject matchMaking)
        {
            QueueStatistics statistics = _accessors.MatchMaking.Statistics;
            if (statistics == null || statistics == _statistics)
                return;
            _statistics = statistics;
            statistics.OnPropertiesChangeEvent += OnStatisticsChanged;
            OnStatisticsChanged(statistics);
        }

        private void OnStatisticsChanged(ModelDataObject part)
        {
            var view = new MatchStatistics();
            view.DoctTeam = new TeamStatistics
            {
                OnePersonCount = _statistics.DoctOne, TwoPersonTeamCount = _statistics.DoctTwo, ThreePersonTeamCount = _statistics.DoctThree,
                FourPersonTeamCount = _statistics.DoctFour, FivePersonTeamCount = _statistics.DoctFive, Total = _statistics.DoctTotal
            };
            view.AdornianTeam = new TeamStatistics
            {
                OnePersonCount = _statistics.AdorniaOne, TwoPersonTeamCount = _statistics.AdorniaTwo, ThreePersonTeamCount = _statistics.AdorniaThree,
                FourPersonTeamCount = _statistics.AdorniaFour, FivePersonTeamCount = _statistics.AdorniaFive, Total = _statistics.AdorniaTotal
            };
            _matchMakingViewModel.MatchStatistics = view;
        }

        /// <summary>
        /// The hero the lord plays is his hero of that class.
        /// </summary>
        private void OnStartSession(Hero hero, Map map, bool playWithBots)
        {
            _matchmakingInfluence.StartSession(FindMap(map), FindHero(hero), playWithBots);
        }

        private void OnCancelMatchmaking()
        {
            _matchmakingInfluence.CancelMatchmaking();
        }

        private void OnMatchmakingAccepted(bool accepted)
        {
            _matchmakingInfluence.OnMatchmakingConfirmed(accepted);
        }

        private void OnMatchmakingReconnected(bool accepted)
        {
            _matchmakingInfluence.OnMatchmakingReconnect(accepted);
        }

        /// <summary>
        /// The session's map and the hero waiting in it are shown before the state, so the panel
        /// finds them when it hears of the state.
        /// </summary>
        private void OnMatchStateChanged(MatchState state)
        {
            MatchInfo matchInfo = _matchMakingViewModel.MatchInfo;
            Match match = _accessors.MatchMaking.GetSingleMatch();
            AdvMapDescription description = null;
            if (match != null)
            {
                description = _maps.Find(d => d.persistentId == match.MapName);
                matchInfo.AverageTime = match.AverageTime;
                matchInfo.ServerState = (MatchmakingServerState)match.ServerState;
            }
            // The panel's own map, which knows how a party plays it.
            matchInfo.Map = description != null ? _mapsViewModel.Maps.FirstOrDefault(m => m.Name == description.caption) : null;

            ModelData.Hero hero = null;
            foreach (ModelData.Hero modelHero in _accessors.ModelData.Heroes)
            {
                if (modelHero.InMatchmaking)
                    hero = modelHero;
            }
            matchInfo.MatchMakingHero = hero != null ? _heroMapper.Create(hero) : null;

            // The lobby tells a game again when the lord is back from its battle while it goes
            // on, which offers to join it again; a new game of the match is launched.
            bool left = state == MatchState.InGame && _state == MatchState.InGame && match != null && match.GameId == _gameId;
            _state = state;
            _gameId = match != null ? match.GameId : 0;
            _matchMakingViewModel.State = left ? MatchmakingState.ReconnectToMatch : ToViewState(state);
        }

        /// <summary>
        /// A session that ended, failed or fell apart leaves the lord out of the matchmaking; a
        /// session in game waits for its battle, and a watched one can be joined again.
        /// </summary>
        private static MatchmakingState ToViewState(MatchState state)
        {
            switch (state)
            {
                case MatchState.Unconfirmed:
                case MatchState.Found:
                    return MatchmakingState.InQueue;
                case MatchState.PartyCame:
                    return MatchmakingState.Started2;
                case MatchState.WaitSessionConfirm:
                    return MatchmakingState.WaitAccept;
                case MatchState.WaitSessionResult:
                case MatchState.InGame:
                    return MatchmakingState.WaitForSession;
                case MatchState.WatchMatch:
                    return MatchmakingState.ReconnectToSpectate;
                case MatchState.Canceled:
                    return MatchmakingState.Cancelling;
                default:
                    return MatchmakingState.None;
            }
        }

        private AdvMapDescription FindMap(Map map)
        {
            return _maps.Find(d => d.caption == map.Name);
        }

        private ModelData.Hero FindHero(Hero hero)
        {
            foreach (ModelData.Hero modelHero in _accessors.ModelData.Heroes)
            {
                if (modelHero.PersistentId == hero.ClassId)
                    return modelHero;
            }
            return null;
        }
    }
}

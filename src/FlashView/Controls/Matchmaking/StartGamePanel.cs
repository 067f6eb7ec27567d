/*
 * Drives the matchmaking start panel: it turns view-model changes into the visibility, timer, text
 * and enabled state of its bound child controls, and turns user input on the map picker and
 * toggles into MapSelected and StartButtonClicked events. Matchmaking state changes flow through
 * SetMatchMakingState, which stores _currentState, resets visuals, swaps the timer and then
 * refreshes the start button. UpdateServerStateControl, IsGlobeEnable and GetStartButtonTooltip
 * all read that stored state, so it must be set before they run. Map changes from the party, the
 * match info, the enemies toggle and the choice panel all pass through SetMap, which decides
 * whether bots are used and raises MapSelected only when the map or the bot flag differs from the
 * last pair sent.
 */
using System;
using System.Linq;
using Flash;
using Flash.Controls;
using Flash.Utils;
using EventHelper = Flash.Utils.EventHelper;
using FlashView.Utils;
using FlashView.Widgets;
using CydeRa;
using UILocalization;
using UnityEngine;
using Event = Flash.Event;
using ViewModel.Entities;
using ViewModel.Models;
using ViewModel.Utils;
using Random = System.Random;

namespace FlashView.Controls.Matchmaking
{
	internal class StartGamePanel : Widget
	{
		public event Action StartButtonClicked;

		public event Action<bool> TeamVisibilityChanged;
		public event Action<bool> EnemyTeamVisibilityChanged;
		public event Action<Map, bool> MapSelected;

		[Bind("mapSelect_tb")]
		private readonly SelectedMapButton _seletedMapButton = new SelectedMapButton();

		[Bind("mapButton_pnl")]
		private readonly MapChoicePanel _pnlMapChoice;

		[Bind("team_btn")]
		public readonly ToggleButton LeftButton = new ToggleButton();

		[Bind("enemyTeam_btn")]
		public readonly ToggleButton InviteEnemiesBtn = new ToggleButton();

		[Bind("start_btn")]
		private readonly ToggleTextButton _startButton = new ToggleTextButton();

		[Bind("average")]
		private readonly MatchMakingAverageControl _averageControl = new MatchMakingAverageControl();

		[Bind("matchmakingTimer_mc")]
		private readonly MatchmakingTimerBlock _timerBlock = new MatchmakingTimerBlock();

		[Bind("warning")]
		private readonly SystemTooltipControl _serverStateControl = new SystemTooltipControl();

		[Bind("globeAnim")]
		private readonly MovieClip _inMatchMackingAnim = new MovieClip();

		private readonly TutorialHighlightHelper _tutorialHighlighter = new TutorialHighlightHelper();

		/// <summary>
		/// Set once a random 120–179 second estimate has been shown, so repeated non-positive
		/// averages keep that estimate instead of drawing a new one; a real average clears it.
		/// </summary>
		private bool _averageControlSetRandom;
		/// <summary>
		/// A counting-up timer while queued globally, a countdown during accept requests, or null;
		/// OnRenderTimer copies its formatted text on each render.
		/// </summary>
		private UITimer _timer;
		private readonly MatchMakingViewModel _matchMakingViewModel;
		/// <summary>
		/// Last state passed to SetMatchMakingState, starting at the enum's default value; the
		/// tooltip, globe-enable and server-state logic read it.
		/// </summary>
		private MatchmakingState _currentState;
		private readonly PartyViewModel _partyViewModel;
		private readonly LordViewModel _lordViewModel;
		private readonly MapsViewModel _mapsViewModel;
		/// <summary>
		/// Together with _playWithBots, this is the last pair raised through MapSelected;
		/// TrySendMapChanged compares against it to suppress duplicate events.
		/// </summary>
		private Map _currentMap;
		private bool _playWithBots;
		private bool _isEnemiesOpened;
		/// <summary>
		/// True while the pointer is over the map button, the choice panel or the server-state
		/// icon; a stage click while this is false closes the open panel.
		/// </summary>
		private bool _isMapChoiceMouseOver;
		/// <summary>
		/// Set on the first state change and never cleared here, so the globe animation is started
		/// once and afterwards only shown or hidden.
		/// </summary>
		private bool _isAnimPlaying;
		private bool _isHeroSelected;

		public bool IsHeroSelected
		{
			get { return _isHeroSelected; }
			// The start button's checked state and tooltip depend on whether a hero is selected,
			// so every assignment recomputes them.
			set
			{
				_isHeroSelected = value;
				UpdateStartGameButton();
			}
		}

		public StartGamePanel(PartyViewModel party, LordViewModel lordViewModel, MapsViewModel mapsViewModel, MatchMakingViewModel matchMaking)
		{
			// The choice panel is built here rather than by a field initializer because it needs
			// the view models.
			_pnlMapChoice = new MapChoicePanel(party, lordViewModel, mapsViewModel, matchMaking);

			_matchMakingViewModel = matchMaking;
			// Each state change re-reads State from the view model rather than receiving it as an
			// argument.
			_matchMakingViewModel.StateChanged += () => SetMatchMakingState(_matchMakingViewModel.State);
			_matchMakingViewModel.MatchInfo.Changed += OnMatchmakingViewModelChanged;

			_partyViewModel = party;
			_lordViewModel = lordViewModel;
			_mapsViewModel = mapsViewModel;
			// Re-running SetMap with the same map after a party list change re-evaluates the bot
			// decision, because owner enemies, leadership and the party's bot setting can all
			// change with the list.
			_partyViewModel.ListChanged += (l, e) => SetMap(_currentMap);
			_partyViewModel.SelectedMapChanged += m =>
				{
					// A null selection from the party is ignored, so the current map stays.
					if (m != null) 
						SetMap(m);
				};
		}

		protected override void  Init()
		{
			base.Init();
			_startButton.AutoCheck = false;
			LeftButton.AutoCheck = false;
			InviteEnemiesBtn.AutoCheck = false;
			_pnlMapChoice.Visible = false;
			_seletedMapButton.MouseOver += MapChoiceMouseOver;
			_seletedMapButton.MouseOut += MapChoiceMouseOut;
			_pnlMapChoice.MouseOver += MapChoiceMouseOver;
			_pnlMapChoice.MouseOut += MapChoiceMouseOut;
			
			// The server-state icon counts as part of the map chooser for hover tracking, and
			// clicking it toggles the chooser just as the map button does.
			_serverStateControl.MouseOver += MapChoiceMouseOver;
			_serverStateControl.MouseOut += MapChoiceMouseOut;
			Stage.Click += OnStageClicked;

			_pnlMapChoice.MapClicked += () => { _seletedMapButton.Checked = !_seletedMapButton.Checked; };
			_serverStateControl.Click += (s, e) => { _seletedMapButton.Checked = !_seletedMapButton.Checked; };
			_pnlMapChoice.SelectedMapChanged += SetMap;
			InviteEnemiesBtn.CheckedChanged += OnEnemiesBtnCheckedChange;
			InviteEnemiesBtn.TooltipText = TextResources.TooltipMatchmakingEnemyTeamInvite;
			LeftButton.TooltipText = TextResources.TooltipMatchmakingFriendlyTeamInvite;
			_seletedMapButton.CheckedChanged += OnCheckedChanged;
			_pnlMapChoice.UpdateLocalBounds();
			// Bounds are refreshed first so that Width is current when the panel is centred
			// horizontally on this widget's origin.
			_pnlMapChoice.X = -_pnlMapChoice.Width / 2;

			_timerBlock.Render += OnRenderTimer;
			_startButton.ClickSound = string.Empty;
			_startButton.Click += OnStartClicked;
			_inMatchMackingAnim.Visible = false;
			_inMatchMackingAnim.MouseEnabled = false;
			_inMatchMackingAnim.MouseChildren = false;
			// ResetVisual also syncs the server-state icon before the initial tooltip is computed.
			ResetVisual();

			_startButton.TooltipPosition = TooltipPosition.DownCenterTooltip;
			_startButton.TooltipText = GetStartButtonTooltip();
		}

		private void OnStageClicked(object sender, MouseEvent e)
		{
			if (!_isMapChoiceMouseOver && _pnlMapChoice.Visible)
				_seletedMapButton.Checked = false;
		}

		private void MapChoiceMouseOver(object sender, MouseEvent e)
		{
			_isMapChoiceMouseOver = true;
		}

		private void MapChoiceMouseOut(object sender, MouseEvent e)
		{
			_isMapChoiceMouseOver = false;
		}

		private void OnEnemiesBtnCheckedChange(object sender, EventArgs e)
		{
			// Toggling enemies re-runs SetMap on the current map, so the leader's bot choice is
			// re-evaluated and sent only if it changed.
			_isEnemiesOpened = InviteEnemiesBtn.Checked;
			SetMap(_currentMap);
		}

		private void OnStartClicked(object sender, MouseEvent e)
		{
			EventHelper.Invoke(StartButtonClicked);

			_tutorialHighlighter.ClearAll();
		}

		private void OnRenderTimer(object sender, Event e)
		{
			// Until a timer has been set, the text is left untouched.
			if (_timer != null)
				_timerBlock.Text = _timer.FormattedTime;
		}

		private void OnCheckedChanged(object sender, EventArgs e)
		{
			// The chooser and the start button never show together: opening the map list hides the
			// start button.
			_pnlMapChoice.Visible = _seletedMapButton.Checked;
			_startButton.Visible = !_pnlMapChoice.Visible;

			// Closing the chooser clears tutorial highlights, which Highlight may have placed on a
			// map button.
			if (!_seletedMapButton.Checked)
				_tutorialHighlighter.ClearAll();
		}

		/// <summary>
		/// Bots are used only when no enemy owners are in the party and the new map allows
		/// bots. The leader decides this with the enemies toggle; every
		/// other member follows the party's setting.
		/// </summary>
		private void SetMap(Map map)
		{
			_seletedMapButton.Image = map != null ? map.Icon : String.Empty;
			_seletedMapButton.TooltipText = map != null ? map.Tooltip : String.Empty;
			// The map reaches the maps view model even when TrySendMapChanged later suppresses the
			// event as a duplicate.
			_mapsViewModel.UIOnlySelectedMap = map;

			bool playWithBots = false;
			if (!_partyViewModel.OwnerEnemies.Any() && map != null && map.CanBePlayedWithBots)
				playWithBots = IsImLeed() ? _isEnemiesOpened : _partyViewModel.PlayWithBots;
			_mapsViewModel.UIPlayWithBots = playWithBots;
			TrySendMapChanged(map, playWithBots);
		}

		private void TrySendMapChanged(Map map, bool playWithBots)
		{
			// Reference equality plus the same bot flag counts as unchanged; for example, a party
			// list change with the same map and leadership raises nothing.
			if (ReferenceEquals(map, _currentMap) && playWithBots == _playWithBots)
				return;

			_currentMap = map;
			_playWithBots = playWithBots;
			EventHelper.Invoke(MapSelected, map, playWithBots);
		}

		public void SetAverageTime(float seconds)
		{
			// Example: 95.7 seconds is truncated to 95 s; zero or a negative value shows a random
			// estimate, drawn only once until a real average arrives.
			if (seconds > 0)
			{
				_averageControl.AverageTime = new TimeSpan(0, 0, (int)seconds);
				_averageControlSetRandom = false;
			}
			else if (!_averageControlSetRandom)
			{
				_averageControl.AverageTime = new TimeSpan(0, 0, UnityEngine.Random.Range(120, 180));
				_averageControlSetRandom = true;
			}

		}

		private void OnMatchmakingViewModelChanged(ViewModel.Models.MatchInfo matchInfo)
		{
			if (matchInfo.Map != null)
				SetMap(matchInfo.Map);
			SetAverageTime(matchInfo.AverageTime);
			UpdateServerStateControl();
		}

		public void UpdateServerStateControl()
		{
			// None hides the icon; Yellow and Red show it on frame 1 or 2 with the matching
			// tooltip.
			switch (_matchMakingViewModel.MatchInfo.ServerState)
			{
				case MatchmakingServerState.None:
					{
						_serverStateControl.Visible = false;
						break;
					}
				case MatchmakingServerState.Yellow:
					{
						_serverStateControl.Visible = true;
						_serverStateControl.TooltipText = TextResources.TooltipMatchmackingGlobeYellowServerState;
						_serverStateControl.GotoAndStop(1);
						break;
					}
				case MatchmakingServerState.Red:
					{
						_serverStateControl.Visible = true;
						_serverStateControl.TooltipText = TextResources.TooltipMatchmackingGlobeRedServerState;
						_serverStateControl.GotoAndStop(2);
						break;
					}

			}
			// A forced ban hides the icon whatever the server state is, so this check has to
			// follow the switch.
			if (_currentState == MatchmakingState.ForcedBan)
				_serverStateControl.Visible = false;
			_startButton.TooltipText = GetStartButtonTooltip();
		}
		
		private void StartAnim()
		{
			if (_isAnimPlaying)
				return;

			_isAnimPlaying = true;
			_inMatchMackingAnim.Play();
			_inMatchMackingAnim.PlayChildren();
		}

		private void SetMatchMakingState(MatchmakingState state)
		{
			CLI.Debug("MatchmakingState: " + state);
			StartAnim();
			MatchmakingState oldState = _currentState;
			_currentState = state;
			// The globe animation is shown in every state except None and QueuingLocal.
			_inMatchMackingAnim.Visible = state != MatchmakingState.None && state != MatchmakingState.QueuingLocal;
			switch (state)
			{
				case MatchmakingState.None:
					ResetVisual();
					SetTimer(null);
					break;
				case MatchmakingState.QueuingGlobal:
					// Repeated QueuingGlobal notifications keep the running timer instead of
					// restarting it from zero.
					if (oldState != MatchmakingState.QueuingGlobal)
					{
						ResetVisual();
						_timerBlock.Visible = true;
						_averageControl.Visible = true;
						SetTimer(new UITimer());
					}
					break;
				case MatchmakingState.GameAcceptRequest:
				case MatchmakingState.ChooseTeamAcceptRequest:
					ResetVisual();
					// Accept requests count down from the match's accept time.
					SetTimer(new ReversedUITimer(_matchMakingViewModel.MatchInfo.AcceptTime));
					break;
				case MatchmakingState.MatchmakingCompleted:
				case MatchmakingState.QueuingLocal:
				case MatchmakingState.HardWareBenchmark:
				case MatchmakingState.SessionStarted:
					// These states hide the timer block but leave the current _timer object in
					// place.
					ResetVisual();
					break;
				case MatchmakingState.GameAutoStart:
				case MatchmakingState.SessionRegistrationInProgess:
				case MatchmakingState.SessionLaunching:
					ResetVisual();
					// No new timer is assigned here, so the block shows whatever timer was last
					// set.
					_timerBlock.Visible = true;
					break;
				case MatchmakingState.ForcedBan:
				case MatchmakingState.WaitForSession:
					ResetVisual();
					_timerBlock.Visible = false;
					break;
				default:
					// Any state not listed above throws, so new enum members need a case here.
					throw new ArgumentOutOfRangeException("state");
			}

			UpdateStartGameButton();
		}

		private void ResetVisual()
		{
			_averageControl.Visible = false;
			_timerBlock.Visible = false;
			UpdateServerStateControl();
		}

		/// <summary>
		/// Null stops the text updates; a non-null timer replaces the previous one and starts
		/// immediately.
		/// </summary>
		public void SetTimer(UITimer timer)
		{
			_timer = timer;
			if (_timer != null)
			{
				_timer.StartTimer();
			}
		}

		/// <summary>
		/// The start button is usable only by the party leader, or by a user not found in the
		/// party, and never during session start-up, launch, a running session or a forced ban.
		/// </summary>
		private bool IsGlobeEnable()
		{
			switch (_currentState)
			{
				case MatchmakingState.GameAutoStart:
				case MatchmakingState.SessionRegistrationInProgess:
				case MatchmakingState.SessionLaunching:
				case MatchmakingState.SessionStarted:
				case MatchmakingState.ForcedBan:
					return false;
			}

			return IsImLeed();
		}

		/// <summary>
		/// State-specific messages come first; otherwise a checked start button (idle with no hero
		/// chosen) asks for a hero, idle shows the start text, and any other state shows the
		/// generic globe tooltip.
		/// </summary>
		private string GetStartButtonTooltip()
		{
			switch (_currentState)
			{
				case MatchmakingState.ForcedBan:
					return TextResources.TooltipMatchmackingGlobeShameToLeaver;
				case MatchmakingState.GameAutoStart:
					return TextResources.TooltipMatchmackingGlobeServerBusy;
				case MatchmakingState.WaitForSession:
					return TextResources.TooltipMatchmackingGlobeWaitingSession;
				case MatchmakingState.MatchmakingCompleted:
					return TextResources.TooltipMatchmackingGlobeWaitingSpectate;
				case MatchmakingState.SessionLaunching:
				case MatchmakingState.SessionRegistrationInProgess:
				case MatchmakingState.SessionStarted:
					return TextResources.TooltipMatchMakingGlobe_Reconnect;
			}

			if (_startButton.Checked)
				return TextResources.MatchMakingWidget_ChooseHeroButtonTooltip;

			return _currentState == MatchmakingState.None ? TextResources.MatchMakingWidget_StartGameButtonTooltip : TextResources.TooltipMatchmackingGlobe;
		}

		/// <summary>
		/// A user not found among the party members, for example with no party, is treated as the
		/// leader.
		/// </summary>
		private bool IsImLeed()
		{
			var meMember = _partyViewModel.GetById(_lordViewModel.UserId);

			if (meMember == null)
				return true;

			return _partyViewModel.Owner == meMember;
		}

		/// <summary>
		/// The label reads Battle when idle, in session states and under a ban, and Cancel in all
		/// other states.
		/// </summary>
		private void UpdateStartGameButton()
		{
			switch (_matchMakingViewModel.State)
			{
				case MatchmakingState.SessionStarted:
				case MatchmakingState.SessionRegistrationInProgess:
				case MatchmakingState.SessionLaunching:
				case MatchmakingState.ForcedBan:
				case MatchmakingState.None:
					{
						_startButton.Text = TextResources.MatchMakingWidget_BattleButtonText;
						break;
					}
				default:
					{
						_startButton.Text = TextResources.MatchmakingWidgetCancelText;
						break;
					}
			}

			// Example: in a party of three with one member not yet Accepted, the button is
			// disabled even for the leader; with no party, IsGlobeEnable alone decides.
			if (_partyViewModel.Count == 0)
				_startButton.Enabled = IsGlobeEnable();
			else
				_startButton.Enabled = _partyViewModel.All(partyMember => partyMember.MemberState == MemberState.Accepted) && IsGlobeEnable();
			// Checked marks the idle-without-hero case that GetStartButtonTooltip reads, which is
			// why the tooltip is recomputed afterwards.
			_startButton.Checked = !IsHeroSelected && _matchMakingViewModel.State == MatchmakingState.None;
			_startButton.TooltipText = GetStartButtonTooltip();
		}

		public void UpdateGlobe()
		{
			UpdateServerStateControl();
			UpdateStartGameButton();
		}

		public TutorialHighlightHelper.HighlightDescriptor HighlightPlayButton()
		{
			return _tutorialHighlighter.HighlightElement(_startButton);
		}

		/// <summary>
		/// Selects the map, opens the chooser and highlights that map's button; it returns null
		/// without opening the chooser when no button exists for the type.
		/// </summary>
		public TutorialHighlightHelper.HighlightDescriptor Highlight(MapType mapType)
		{
			var targetMap = HighlightMap(mapType);

			if (targetMap == null)
				return null;

			_seletedMapButton.Checked = true;

			return _tutorialHighlighter.HighlightElement(targetMap);
		}

		private MovieClip HighlightMap(MapType mapType)
		{
			var map = _pnlMapChoice.GetButton(mapType);
			_pnlMapChoice.SetMap(mapType);
			return map;
		}

		public void SelectMap(MapType mapType)
		{
			_pnlMapChoice.SetMap(mapType);
		}

		/// <summary>
		/// Public wrapper that lets outside code raise an event through this widget's own
		/// dispatcher.
		/// </summary>
		public void ForceDispatchEvent<T>(T evt) where T : Event
		{
			DispatchEvent(evt);
		}
	}
}

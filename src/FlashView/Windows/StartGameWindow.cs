/*
 * Shows the hero roster for starting a game in two modes: a plain start-game view, and a Tambur
 * view that adds teammate portraits, chat, a pick timer and an enemy ready counter. The
 * constructor subscribes to party, Tambur, matchmaking and hero events. Their handlers mostly end
 * in RestrictHeroes, which flags each hero button, and in UpdateControls/UpdateStartButton, which
 * enable the buttons. Setting WindowState switches element visibility and layout, and OnOpened
 * then resets the ready flag and, in Tambur mode, starts timers, sound and the allowed-ranks chat
 * message. Teammate portraits and the chain links between party members come from object pools
 * that ArrangePartyMembers lays out. The play button either hands off to StartGameHelper or runs
 * the TrySendPickedHero chain of checks.
 */
using System;
using System.Linq;
using Flash;
using Flash.Controls;
using FlashView.Animations;
using FlashView.Controls;
using FlashView.Controls.Heroes;
using FlashView.Controls.StartGame;
using FlashView.Events;
using FlashView.Utils;
using FlashView.Windows.DialogStates;
using FlashView.WindowManager;
using CydeRa;
using Native;
using Unity.Components.SoundsManager;
using Unity.Components.SoundsManager.Tools;
using UnityEngine;
using ViewModel.Entities;
using ViewModel.Entities.Buildings;
using ViewModel.Models;
using ViewModel.Utils;
using Debug = UnityEngine.Debug;
using Event = Flash.Event;
using MouseEvent = Flash.MouseEvent;
using UILocalization;


namespace FlashView.Windows
{
	/// <summary>
	/// Implements IForceEventDispathcer so holders of this window as that interface can push events
	/// through its DispatchEvent.
	/// </summary>
	internal class StartGameWindow : GameScreenWindow, IForceEventDispathcer
	{
		/// <summary>
		/// Phases of the Tambur pick: OnOpened sets PickHero, OnPickHeroTimeEnded sets
		/// ForbidPickHero, and OnTimerEnded sets TimeEnded and disables the window.
		/// </summary>
		public enum TamburStateEnum
		{
			None,
			PickHero,
			ForbidPickHero,
			TimeEnded
		}

		/// <summary>
		/// The heroes container, hero skin and chat container are built in the constructor because
		/// they need view models; the other bound controls are created inline.
		/// </summary>
		[Bind("scrollableContainer")] private readonly HeroesTableContainer _heroesContainer;
		[Bind("heroSkin")] private readonly HeroSkinControl _heroSkin;

		[Bind("chatContainer")] private readonly PreSelectHeroControl _chatContainer;

		/// <summary>
		/// Acts as a hidden template: the pool clones it for each teammate, and its X and Width
		/// give the first slot and the step between portraits.
		/// </summary>
		[Bind("friend_mc")] private readonly HeroPortrait _teamMate = new HeroPortrait();
		/// <summary>
		/// Also a hidden template, cloned by _chains; only its X offset from _teamMate (stored in
		/// _chainOffsetX) is used to place clones.
		/// </summary>
		[Bind("chainLock")] private readonly Control _groupChain = new Control();
		[Bind("scroll_bar")] private readonly ScrollBar _scrollBar = new ScrollBar();
		[Bind("size")] private readonly Control _positionalSize = new Control();
		[Bind("enemy_mc")] private readonly TamburEnemy _enemyTeam = new TamburEnemy();
		[Bind("heroesBack")]private readonly Control _heroesBack = new Control();
		[Bind("title")] private readonly TextField _txtTitle = new TextField();
		[Bind("titleBack")] private readonly MovieClip _titleBack = new MovieClip();
		[Bind("notSelected_mc")] private readonly FrameText _notSelectedWarning = new FrameText();
		[Bind("hero_btn")] private readonly TextButton _btnHero = new TextButton();
		[Bind("Ready_btn")] private readonly TextButton _btnReady = new TextButton();

		[Bind("mapMode")] private readonly FrameImageBox _mapImg = new FrameImageBox();
		[Bind("mode_txt")] private readonly TextField _txtMode = new TextField();
		[Bind("firstWin")] private readonly ImageBox _firstWin = new ImageBox();
		[Bind("play_btn")] private readonly TextButton _btnStartGame = new TextButton();
		[Bind("glow")] private readonly BlinkinAnimation _glow = new BlinkinAnimation();

		private readonly HeroesViewModel _heroes;
		private readonly PartyAggregatedModel _party;
		private readonly MatchMakingViewModel _matchMakingViewModel;
		private readonly LordViewModel _lordViewModel;
		private StartGameWindowState _windowState;
		/// <summary>
		/// Set by the Ready button and cleared in OnOpened; while true, the Ready button stays
		/// disabled and heroes other than the picked one stay locked.
		/// </summary>
		private bool _userPressedReady;
		private readonly ObjectPool<HeroPortrait> _teamMates;
		/// <summary>
		/// Both mask heights are measured once in Init from the layout and switched between in
		/// UpdateElementsVisibility; the chat height reaches only down to the top of the chat
		/// container.
		/// </summary>
		private float _heroPanelMaskHeightWithChat;
		private float _heroPanelMaskHeight;

		private IAudioSourceController _tamburSound;
		/// <summary>
		/// -1 means no system channel has been registered yet, and SendAllowedHeroesMessage posts
		/// nothing until AddSystemChannel sets it.
		/// </summary>
		private int _systemChannel = -1;
		private Hero _selectedHero;
		private Map _selectedMap;
		private bool _playWithBots;
		private TamburStateEnum _tamburState;
		private bool _isHeroChoiseState;
		private readonly ObjectPool<Control> _chains;
		private float _chainOffsetX;

		private readonly StartGameHelper _startGameHelper;

		/// <summary>
		/// Wires every event source before Init runs, so any party, Tambur, rating or hero change
		/// later re-runs the restriction and button logic.
		/// </summary>
		public StartGameWindow(HeroesViewModel heroesViewModel, PartyAggregatedModel partyAggregatedModel, MatchMakingViewModel matchMakingViewModel, LordViewModel lordViewModel, EventsViewModel events, FriendsViewModel friendsViewModel, IgnoredPlayersViewModel ignoredPlayersViewModel)
		{
			_heroes = heroesViewModel;
			_heroesContainer = new HeroesTableContainer(heroesViewModel);
			_chatContainer = new PreSelectHeroControl(friendsViewModel, ignoredPlayersViewModel, lordViewModel, partyAggregatedModel.Party);
			_startGameHelper = new StartGameHelper(this, partyAggregatedModel.Party, heroesViewModel);
			_party = partyAggregatedModel;
			_matchMakingViewModel = matchMakingViewModel;
			_lordViewModel = lordViewModel;

			_heroSkin = new HeroSkinControl(_lordViewModel, events);

			// A change in the regular party can toggle the map override hero and the start
			// button's enabled state, so all three refreshes run.
			_party.Party.ListChanged += (sender, ev) =>
			                            {
				                            RestrictHeroes();
				                            UpdateStartButton();
				                            UpdateControls();
			                            };

			_party.Tambur.ListChanged += OnPartyTamburChanged;
			_party.Tambur.EnemyReadyCounterChanged += OnReadyCounterChanged;
			_party.Tambur.RatingIntervalChanged += OnRatingIntervalChanged;

			_matchMakingViewModel.StateChanged += UpdateStartButton;

			// Each pooled portrait is a clone of the _teamMate template and gets the friend, lord
			// and ignore models that it needs to show a player.
			_teamMates = new ObjectPool<HeroPortrait>(() =>
			                                          {
				                                          var heroPortrait = DisplayObject.Instantiate(_teamMate);
				                                          heroPortrait.SetModels(friendsViewModel, lordViewModel, ignoredPlayersViewModel);
				                                          return heroPortrait;
			                                          });
			_chains = new ObjectPool<Control>(() => DisplayObject.Instantiate(_groupChain));

			_teamMate.Visible = false;
			_groupChain.Visible = false;

			_heroesContainer.HeroSelected += OnHeroSelected;
			_chatContainer.TimerEnded += OnTimerEnded;
			_chatContainer.TimePickHeroEnded += OnPickHeroTimeEnded;
			// Wheel input over the hero background is forwarded to the scroll bar, so scrolling
			// works even when the cursor is not over the list itself.
			_heroesBack.MouseWheel += (s, e) => _scrollBar.ScrollOnDelta(e.Delta);
			_heroesContainer.HeroContainerChanged += UpdateScrollBar;

			_heroes.HeroesUpdated += RestrictHeroes;
		}

		/// <summary>
		/// The setter pushes the phase to every active portrait; AddPartyMember copies the current
		/// value into portraits added later.
		/// </summary>
		private TamburStateEnum TamburState
		{
			get
			{
				return _tamburState;
			}
			set
			{
				_tamburState = value;
				foreach (var heroPortrait in _teamMates.ActiveItems)
				{
					heroPortrait.TamburState = value;
				}
			}
		}

		/// <summary>
		/// Visibility is updated before RestrictHeroes and SetWindowPosition because the title
		/// height and mask size used afterwards depend on the new state.
		/// </summary>
		public StartGameWindowState WindowState
		{
			get
			{
				return _windowState;
			}
			set
			{
				_windowState = value;
				// Set to true for every state other than StartGame.
				PutOpaqueLayerRightBeneath = _windowState != StartGameWindowState.StartGame;
				_btnHero.Visible = _windowState == StartGameWindowState.StartGame;
				UpdateElementsVisibility();
				RestrictHeroes();
				SetWindowPosition();
			}
		}

		/// <summary>
		/// The setter refreshes the start button, whose caption switches between pick-hero and
		/// start-game text.
		/// </summary>
		public bool IsHeroChoiseState
		{
			get
			{
				return _isHeroChoiseState;
			}	
			set
			{
				_isHeroChoiseState = value;
				UpdateStartButton();
			}			

		}

		public bool IsEnemyTeamVisible { get; set; }

		/// <summary>
		/// Measures layout geometry (chain offset, mask heights) from the designer positions,
		/// before UpdateElementsVisibility starts resizing the mask.
		/// </summary>
		protected override void Init()
		{
			base.Init();
			_chainOffsetX = _groupChain.X - _teamMate.X;
			_glow.Visible = false;
			_groupChain.Visible = false;
			_txtTitle.Text = TextResources.StartGameWindowTitle;
			_heroPanelMaskHeightWithChat = _chatContainer.Y - _heroesContainer.Y;
			_heroPanelMaskHeight = _heroesContainer.Mask.Height;
			_chatContainer.Visible = false;
			_scrollBar.ScrollableItem = _heroesContainer;
			_scrollBar.LineHeight = (int)_heroesContainer.GetLineHeight();
			_notSelectedWarning.Visible = false;
			_notSelectedWarning.FrameTextMode = FrameTextMode.AutosizeHeight;
			_notSelectedWarning.SetText(TextResources.StartGame_TamburNotReadyWarning);
			// Centers the warning vertically on the hero skin: a skin at Y 100 with height 200 and
			// a warning 50 high puts the warning at 100 + 75 = 175.
			_notSelectedWarning.Y = _heroSkin.Y + (_heroSkin.Height - _notSelectedWarning.Height) / 2f;
			_notSelectedWarning.TooltipText = TextResources.StartGame_TamburNotReadyWarningTooltip;
			_btnStartGame.Click += OnStartGameClick;
			_btnStartGame.Text = TextResources.HeroChoiseStartGameBtn;
			_btnStartGame.TooltipText = TextResources.TooltipHeroChoisePlayBtn;
			_btnReady.Text = TextResources.StartGameWindowReadyButton;
			_btnReady.Click += OnBtnReadyClick;
			_btnHero.Text = TextResources.StartGameHeroButton;
			_btnHero.Enabled = false;
			_btnHero.Click += OnEditTalents;
			_txtMode.MultiLine = false;
		}

		/// <summary>
		/// When the pick time runs out, picking is forbidden and, if the player has not pressed
		/// Ready, the glow blinks to prompt them; RestrictHeroes then locks the buttons.
		/// </summary>
		private void OnPickHeroTimeEnded()
		{
			Sound.PlayUI("Gong");
			TamburState = TamburStateEnum.ForbidPickHero;
			if (!_userPressedReady)
			{
				_glow.Visible = true;
				_glow.StartBlinking();
			}
			OnHeroLocked();
		}

		/// <summary>
		/// Sends the currently selected hero as ready, even if it is null, and then locks picks.
		/// The low-force dialog is only a warning shown after the event has already been
		/// dispatched.
		/// </summary>
		private void OnBtnReadyClick(object sender, MouseEvent @event)
		{
			var hero = _heroesContainer.SelectedHero;
			_glow.Visible = false;
			_glow.StopBlinking();
			DispatchEvent(new TamburHeroReadyEvent(hero));
			OnHeroLocked();
			_userPressedReady = true;
			UpdateControls();

			var isItTamburWithGamePlayAvaliable = _selectedMap != null && _selectedMap.PartyMode == PartyMode.Tambur;
			if (isItTamburWithGamePlayAvaliable && hero != null && hero.ForceIsTooLow)
			{
				DispatchEvent(new ShowDialogEvent(new OkDialogState(TextResources.StartGameWindow_notEnoughForceForRank), WindowPriority.Important));
			}
		}

		/// <summary>
		/// A new rating interval changes which heroes pass the TamburInvalidRating rule and which
		/// rank names the system chat should list.
		/// </summary>
		private void OnRatingIntervalChanged()
		{
			RestrictHeroes();
			SendAllowedHeroesMessage();
		}

		private void UpdateScrollBar()
		{
			_scrollBar.ScrollToBegin();
		}

		/// <summary>
		/// The end of the whole timer disables the entire window, not only the Ready button.
		/// </summary>
		private void OnTimerEnded()
		{
			_glow.Visible = false;
			_glow.StopBlinking();
			TamburState = TamburStateEnum.TimeEnded;
			Enabled = false;
		}

		private void OnReadyCounterChanged()
		{
			_enemyTeam.SetEnemyTeamCount(_party.Tambur.EnemyReadyCounter, _matchMakingViewModel.MatchInfo.MaxReadyPlayers);
		}

		/// <summary>
		/// Keeps one portrait per Tambur member in step with the list; add and remove calls each
		/// re-run restrictions, so uniqueness and locks follow the current members.
		/// </summary>
		private void OnPartyTamburChanged(object sender, NotifiesListChangedArgs<PartyMember> e)
		{
			RestrictHeroes();
			switch (e.ListChangedType)
			{
				case NotifiesListChangedType.ItemAdded:
					AddPartyMember(e.Item);
					break;
				case NotifiesListChangedType.ItemsAdded:
					foreach (var member in e.Items)
					{
						AddPartyMember(member);
					}
					break;
				case NotifiesListChangedType.ItemRemoved:
					RemovePartyMember(e.Item);
					break;
				case NotifiesListChangedType.ItemsRemoved:
					foreach (var member in e.Items)
					{
						RemovePartyMember(member);
					}
					break;
			}
			UpdateControls();
		}

		/// <summary>
		/// Unsubscribes the Changed handler that AddPartyMember attached, returns the portrait to
		/// the pool and closes the gap by re-arranging; an unknown member is ignored.
		/// </summary>
		private void RemovePartyMember(PartyMember item)
		{
			var heroPortrait = _teamMates.ActiveItems.FirstOrDefault(t => t.PartyMember == item);
			if (heroPortrait == null)
				return;
			item.Changed -= UpdatePartyMember;
			heroPortrait.Visible = false;
			_teamMates.ReleaseObject(heroPortrait);
			ArrangePartyMembers();
		}


		/// <summary>
		/// Refreshes only the matching portrait; a member's hero class can change, which affects
		/// the uniqueness and picked-hero rules, so restrictions are re-run.
		/// </summary>
		private void UpdatePartyMember(PartyMember item)
		{
			var heroPortrait = _teamMates.ActiveItems.FirstOrDefault(t => t.PartyMember == item);
			if (heroPortrait == null)
				return;
			heroPortrait.LoadPartyMember(item);
			RestrictHeroes();
		}

		/// <summary>
		/// A new portrait inherits the current phase and is visible only in Tambur mode; the
		/// member's Changed event is hooked so later edits reach UpdatePartyMember.
		/// </summary>
		private void AddPartyMember(PartyMember item)
		{
			item.Changed += UpdatePartyMember;
			var itemToUpdate = _teamMates.GetNew();
			itemToUpdate.TamburState = TamburState;
			itemToUpdate.Visible = WindowState == StartGameWindowState.Tambur;
			itemToUpdate.LoadPartyMember(item);
			ArrangePartyMembers();
			RestrictHeroes();
		}

		/// <summary>
		/// Lays portraits left to right: the local user first, then the local user's party, then
		/// other parties by descending PartyID, then Tambur list order. Chain links are drawn
		/// between neighbours that share a non-zero PartyID. For example, with own PartyID 5 and
		/// others 7, 7 and 0, the order is 5, 5, 7, 7, 0, and links follow slots 0 and 2.
		/// </summary>
		private void ArrangePartyMembers()
		{
			var currentX = _teamMate.X;

			// All chains from the previous layout are hidden and released first, so links are
			// rebuilt from scratch on every call.
			_chains.ClearAllActiveItems(c => c.Visible = false);

			var ourParty = _party.Tambur.FirstOrDefault(p => p.Player.UserId == _lordViewModel.UserId);
			// 0 when the local user is not in the Tambur list, which disables the two own-party
			// ordering rules below.
			var ourPartyId = ourParty != null ? ourParty.PartyID : 0;

			_teamMates.SortActiveItems((a, b) =>
			{
				if (a.PartyMember == null || a.PartyMember.Player.UserId == _lordViewModel.UserId)
				{
					return -1;
				}

				if (b.PartyMember == null || b.PartyMember.Player.UserId == _lordViewModel.UserId)
				{
					return 1;
				}

				if (ourPartyId != 0 && a.PartyMember.PartyID == ourPartyId && b.PartyMember.PartyID != ourPartyId)
				{
					return -1;
				}

				if (ourPartyId != 0 && b.PartyMember.PartyID == ourPartyId && a.PartyMember.PartyID != ourPartyId)
				{
					return 1;
				}

				// Sorts different parties by descending PartyID, so the free players with PartyID
				// 0 fall to the end.
				if (b.PartyMember.PartyID != a.PartyMember.PartyID)
				{
					return b.PartyMember.PartyID.CompareTo(a.PartyMember.PartyID);
				}

				// Members of the same party keep the order they have in the Tambur list.
				var aOrder = _party.Tambur.IndexOf(a.PartyMember);
				var bOrder = _party.Tambur.IndexOf(b.PartyMember);
				return aOrder.CompareTo(bOrder);
			});

			foreach (var item in _teamMates.ActiveItems)
			{
				item.X = currentX;
				currentX += _teamMate.Width;
			}

			var activeItems = _teamMates.ActiveItems.ToList();
			for (var i = 0; i < activeItems.Count - 1; i++)
			{
				// PartyID 0 marks a member outside any party, so two adjacent zeros must not be
				// chained together.
				if (activeItems[i].PartyMember.PartyID != activeItems[i + 1].PartyMember.PartyID
					|| (activeItems[i].PartyMember.PartyID == 0 && activeItems[i + 1].PartyMember.PartyID == 0))
					continue;
				var chain = _chains.GetNew();
				chain.X = activeItems[i].X + _chainOffsetX;
				chain.Visible = true;
				// Moves the link to the top of the display list so it draws over the portraits it
				// joins.
				SetChildIndex(chain, NumChildren - 1);
			}
		}

		/// <summary>
		/// Reserved vertical space that SetWindowPosition subtracts before centering the window.
		/// </summary>
		public float YOffSet { get; set; }

		/// <summary>
		/// The talents button is enabled only when a hero is selected and hidden in Tambur mode; in
		/// Tambur mode a selection is also sent as the member's pick.
		/// </summary>
		private void OnHeroSelected(Hero hero)
		{
			var prevSelected = _selectedHero;
			_selectedHero = hero;
			_btnHero.Enabled = (hero != null);
			_btnHero.Visible = (WindowState != StartGameWindowState.Tambur);
			if (WindowState == StartGameWindowState.Tambur && hero != null)
			{
				TryPickTamburHero(hero, prevSelected);
			}
			UpdateControls();
		}

		/// <summary>
		/// A hero that is busy in a building needs a confirmation that its work will stop. On yes,
		/// the pick is sent; on no, the previous hero is re-picked so the visible selection matches
		/// the pick already sent.
		/// </summary>
		private void TryPickTamburHero(Hero hero, Hero prevSelected)
		{
			Action dispatchEventAction = () => DispatchEvent(new TamburHeroSelectedEvent(hero));

			if (hero.IsBusyInBuilding)
			{
				Action<bool> dispatchHeroEventAfterAnswer = res =>
				                                            {
					                                            if (res)
					                                            {
						                                            dispatchEventAction();
						                                            UpdateControls();
					                                            }
					                                            else
					                                            {
						                                            _heroesContainer.PickHero(prevSelected, true);
					                                            }
				                                            };
				var message = TextResources.ProductionPanelHeroRestWillBeStopped;

				DispatchEvent(new ShowDialogEvent(new YesNoDialogState(message, dispatchHeroEventAfterAnswer), WindowPriority.Important));
			}
			else
			{
				dispatchEventAction();
			}
		}

		/// <summary>
		/// Ready stays enabled until it is pressed or the whole timer ends. Skins are offered when
		/// there is no map or the map allows them.
		/// </summary>
		private void UpdateControls()
		{
			UpdateStartButton();
			_btnReady.Enabled = !_userPressedReady && TamburState != TamburStateEnum.TimeEnded;
			_heroSkin.SetHero(_heroesContainer.SelectedHero, _selectedMap == null || _selectedMap.CanUseSkins);
		}

		private void OnHeroLocked()
		{
			RestrictHeroes();
			UpdateControls();
		}

		/// <summary>
		/// Recomputes every hero button's restriction flags from the map, party and Tambur state,
		/// then syncs the selection. In Tambur mode the selection follows the hero class recorded
		/// for the local member; otherwise any hero is selected if none is.
		/// </summary>
		private void RestrictHeroes()
		{
			// The energy bar shows the map's EnduranceGain when a map is set, else the generic
			// session requirement.
			float requiredEnergyForCurrentBattle = _selectedMap != null ? _selectedMap.EnduranceGain : _heroes.RequiredEnergyForSession;

			_heroesContainer.UpdateHeroProgressBar(requiredEnergyForCurrentBattle);

			// The map's forced hero applies only to a solo player: any member in either the party
			// or the Tambur list, or no map, clears it.
			var mapOverriddenHero = (_party.Party.Count > 0 || _party.Tambur.Count > 0 || _selectedMap == null) ? null : _selectedMap.OverrideHero;

			var isTambur = WindowState == StartGameWindowState.Tambur;
			Hero tamburSelectedHero = null;
			_notSelectedWarning.Visible = false;
			if (isTambur)
			{
				PartyMember myPartyMember = _party.Tambur.FirstOrDefault(p => p.Player.UserId == _lordViewModel.UserId);
				if (myPartyMember != null && myPartyMember.HeroClassId != 0)
				{
					tamburSelectedHero = _heroes.FirstOrDefault(h => h.ClassId == myPartyMember.HeroClassId);	
				}
				// The not-ready warning appears only once picking has moved past PickHero and the
				// local member is Declined.
				_notSelectedWarning.Visible = (myPartyMember != null
				                               && myPartyMember.MemberState == MemberState.Declined
				                               && TamburState != TamburStateEnum.PickHero);
			}

			foreach (var heroButton in _heroesContainer.HeroButtons)
			{
				RestrictHeroButton(
					heroButton, 
					mapOverriddenHero, 
					_party.Tambur,
					isTambur, 
					tamburSelectedHero, 
					_userPressedReady || TamburState != TamburStateEnum.PickHero,
					_selectedMap != null ? _selectedMap.RequiredHeroForce : 0);
			}

			if (isTambur)
			{
				if (tamburSelectedHero != null)
				{
					_heroesContainer.PickHero(tamburSelectedHero);
				}
			}
			else
			{
				_heroesContainer.SelectHeroIfNotSelected();
			}
		}

		/// <summary>
		/// Sets each restriction reason independently, so a button can carry several. The hero
		/// picked in Tambur is exempt from the rating, uniqueness and lock rules so the player's
		/// own choice stays usable. With no map the required force is 0.
		/// </summary>
		private static void RestrictHeroButton(HeroButton heroButton, Hero overrideMapHero, PartyViewModel tambur, bool isTambur, Hero pickedTamburHero, bool isTamburHeroLocked, float requiredHeroForce)
		{
			var hero = heroButton.Hero;
			heroButton.Restrict(RestrictionReason.NoValidByMap, overrideMapHero != null && !(hero == overrideMapHero));
			var isTamburHero = isTambur
			                   && !tambur.RatingInterval.Contains(hero.Raiting)
			                   && heroButton.Hero != pickedTamburHero;
			heroButton.Restrict(RestrictionReason.TamburInvalidRating, isTamburHero);
			heroButton.Restrict(RestrictionReason.NotFullTalentSet, !hero.TalentSet.IsValid);
			// Blocks a class that any Tambur member already has, apart from the local player's own
			// pick.
			heroButton.Restrict(RestrictionReason.TamburNotUnique, isTambur && hero != pickedTamburHero && tambur.Any(partyMember => partyMember.HeroClassId == hero.ClassId));
			heroButton.Restrict(RestrictionReason.TamburHeroLocked, isTambur && hero != pickedTamburHero && isTamburHeroLocked);
			heroButton.Restrict(RestrictionReason.TavernHeroLocked, hero.BusyInBuilding is Tavern);
			// Only hired heroes are checked against the map's force threshold.
			heroButton.Restrict(RestrictionReason.NotEnoughForceForMap, (hero.IsHired && hero.Force < requiredHeroForce));
		}

		/// <summary>
		/// Stops the prompt glow and, if Tambur music is playing, fades it and restores the normal
		/// music volume. WindowState is then reset to StartGame, so the window reopens in plain
		/// mode unless a caller sets it first.
		/// </summary>
		public override void OnClosed()
		{
			_glow.Visible = false;
			_glow.StopBlinking();
			if (_tamburSound != null)
			{
				_tamburSound.FadeOut(2);
				_tamburSound = null;
				Sound.FadeInMusicVolume(2);
			}
			base.OnClosed();
			WindowState = StartGameWindowState.StartGame;
			_chatContainer.StopTimer();
			_chatContainer.ClearChat();
		}

		/// <summary>
		/// In plain mode the window closes directly; in Tambur mode leaving needs confirmation, and
		/// a yes closes the window and cancels matchmaking through LeaveTambur.
		/// </summary>
		public override void Close()
		{
			if (WindowState == StartGameWindowState.StartGame)
			{
				base.Close();
				return;
			}
			DispatchEvent(new ShowDialogEvent(new YesNoDialogState(TextResources.StartGameWindowTamburLeaveConfirmation, LeaveTambur), WindowPriority.Important));
		}

		private void LeaveTambur()
		{
			base.Close();
			DispatchEvent(new MatchmakingCancelEvent());			
		}

		/// <summary>
		/// Centers horizontally here; the vertical placement depends on the window state, so it
		/// goes through SetWindowPosition.
		/// </summary>
		protected override void OnLayout(int width, int height)
		{
			X = (width - Width) / 2;
			SetWindowPosition();
		}

		/// <summary>
		/// Centers the content plus title vertically, but never lets the top come closer than the
		/// title height. With screen 1000, offset 100, body 600 and title 50, Y is (1000 - 100 -
		/// 650) / 2 = 125; on a 600 screen it would be -75 and is clamped to 50.
		/// </summary>
		private void SetWindowPosition()
		{
			// In Tambur mode the teammate portraits take the place of the title bar, so their
			// height is used.
			var titleHeight = WindowState == StartGameWindowState.Tambur ? _teamMate.Height : _titleBack.Height;
			float heightWithTitle = _positionalSize.Height + titleHeight;
			Y = (Screen.height - YOffSet - heightWithTitle) / 2f;
			if (Y < titleHeight)
			{
				Y = titleHeight;
			}
		}

		/// <summary>
		/// Re-enables the window, since OnTimerEnded may have disabled it, and clears the ready
		/// flag for the new session. In Tambur mode it also starts the chat timers, refreshes the
		/// enemy counter, posts the allowed ranks and switches to the Tambur music.
		/// </summary>
		public override void OnOpened()
		{
			CLI.Debug("Opened StartGame in " + WindowState);
			Enabled = true;
			// Warns when the plain start window is opened while the player is in a party and
			// matchmaking is running.
			if (_party.Party.Count > 0 && _matchMakingViewModel.IsActive && WindowState == StartGameWindowState.StartGame)
			{
				ShowDialog(new OkDialogState(TextResources.HeroChoiceWindowInPartyAssert));
			}
			_userPressedReady = false;
			UpdateElementsVisibility();
			if (WindowState == StartGameWindowState.Tambur)
			{
				TamburState = TamburStateEnum.PickHero;
				_chatContainer.SetTambur(_matchMakingViewModel.TamburTime, _matchMakingViewModel.TamburSelectHeroTime);
				OnReadyCounterChanged();
				SendAllowedHeroesMessage();
				// The native window flash is used only on the Windows and macOS standalone
				// players.
				if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.OSXPlayer)
				{
					NativeCode.FlashCastleWindow(Screen.width, Screen.height);
				}
				Sound.PlayUI("MMFound");
				Sound.FadeOutMusicVolume(2, 0);
				_tamburSound = Sound.PlayMusicAvoidingFade("Tambur");
			}
			RestrictHeroes();
			UpdateControls();
			base.OnOpened();
		}

		/// <summary>
		/// Posts a system chat line that lists the hero ranks the rating interval allows. It is
		/// skipped when there is no system channel, no map, a Party-mode map, or an interval of
		/// 0..0. The names are joined with ", "; for example, if only ranks B and C fall inside the
		/// interval, the text is "B, C".
		/// </summary>
		private void SendAllowedHeroesMessage()
		{
			if (_systemChannel == -1)
				return;
			if (_selectedMap == null || _selectedMap.PartyMode == PartyMode.Party) 
				return;
			if (_party.Tambur.RatingInterval.Min == 0 && _party.Tambur.RatingInterval.Max == 0)
				return;
			var displayText = string.Empty;
			var ranks = _heroes.HeroRanks.Where(t => _party.Tambur.RatingInterval.Contains(t.MinRaitingInterval)).Select(t => t.Name).ToList();
			for (var i = 0; i < ranks.Count; i++)
			{
				displayText += ranks[i];
				if (i != ranks.Count - 1)
				{
					displayText += ", ";
				}
			}
		    AddChatMessage(_systemChannel, string.Empty, string.Empty, string.Format(TextResources.StartGameTamburAllowedHeroesRangs, displayText));
		}
		/// <summary>
		/// Tambur mode shows chat, portraits and, on Tambur-mode maps, the enemy counter; plain
		/// mode shows the title and play button. The list mask and scroll bar shrink to make room
		/// for the chat.
		/// </summary>
		private void UpdateElementsVisibility()
		{
			_btnStartGame.Visible = WindowState == StartGameWindowState.StartGame;
			_chatContainer.Visible = WindowState == StartGameWindowState.Tambur;
			_enemyTeam.Visible = WindowState == StartGameWindowState.Tambur && _selectedMap != null && _selectedMap.PartyMode == PartyMode.Tambur;
			_titleBack.Visible = WindowState == StartGameWindowState.StartGame;
			_txtTitle.Visible = WindowState == StartGameWindowState.StartGame;
			_heroesContainer.Mask.Height = WindowState == StartGameWindowState.Tambur ? _heroPanelMaskHeightWithChat : _heroPanelMaskHeight;
			_scrollBar.Height = WindowState == StartGameWindowState.Tambur ? _heroPanelMaskHeightWithChat : _heroPanelMaskHeight;
			_scrollBar.Update();
			foreach (var item in _teamMates.ActiveItems)
			{
				item.Visible = WindowState == StartGameWindowState.Tambur;
			}
		}

		public void AddChatChannel(ChannelDescription channelDescription, ChannelUsageType usageType)
		{
			_chatContainer.AddChatChannel(channelDescription, usageType);
		}

		public void AddChatMessage(int channelId, string playerId, string playerName, string message)
		{
			_chatContainer.AddChatMessage(channelId, playerId, playerName, message);
		}

		public void RemoveChannel(int channelId)
		{
			_chatContainer.RemoveChannel(channelId);
		}

		/// <summary>
		/// Records the channel id so SendAllowedHeroesMessage can post to it; until this runs, that
		/// message is skipped.
		/// </summary>
		public void AddSystemChannel(ChannelDescription channelDescription, ChannelUsageType usageType)
		{			
			_systemChannel = channelDescription.ChannelID;
			_chatContainer.AddChatChannel(channelDescription, usageType);
		}

		/// <summary>
		/// Moves the first-win subscription from the previous map to the new one, so only the
		/// current map's changes update the icon, then refreshes restrictions and controls for the
		/// new map's requirements.
		/// </summary>
		public void SetMap(Map map, bool playWithBots)
		{
			if (_selectedMap != null && _selectedMap.FirstWinChanged != null)
			{
				_selectedMap.FirstWinChanged -= SetFirstWin;
			}

			_selectedMap = map;
			_playWithBots = playWithBots;
			RestrictHeroes();
			UpdateControls();
			SetFirstWin(map);
			if (map != null)
			{
				_mapImg.Visible = true;
				_mapImg.Image = map.Icon;
				_mapImg.TooltipText = map.Tooltip;
				_txtMode.Visible = true;
				_txtMode.Text = map.Name;
				_selectedMap.FirstWinChanged += SetFirstWin;
			}
			else
			{
				_mapImg.Visible = false;
				_txtMode.Visible = false;
			}
		}

		/// <summary>
		/// A null map clears the icon and tooltip and hides the badge.
		/// </summary>
		private void SetFirstWin(Map map)
		{
			_firstWin.Image = map != null ? map.FirstWinIcon : string.Empty;
			_firstWin.TooltipText = map != null ? map.FirstWinTooltip : string.Empty;
			_firstWin.Visible = map != null && map.IsFirstWinAvaliable;
		}

		/// <summary>
		/// Returns the first checked hero button's hero, or null when none is checked.
		/// </summary>
		private Hero SelectHeroForStartGame()
		{
			foreach (var heroButton in _heroesContainer.HeroButtons)
			{
				if (heroButton.Checked)
				{
					return heroButton.Hero;
				}
			}
			return null;
		}

		/// <summary>
		/// Requires a checked hero. In hero-choice mode the pick goes through TrySendPickedHero;
		/// otherwise StartGameHelper receives the action that dispatches StartGameEvent with
		/// _selectedHero and closes the window.
		/// </summary>
		private void OnStartGameClick(object sender, MouseEvent e)
		{
			var selectedHero = SelectHeroForStartGame();
			if (selectedHero == null)
			{
				Debug.LogWarning("You can't start game with hero = null");
				return;
			}
			Action startGameAction = () =>
			                         {
				                         DispatchEvent(new StartGameEvent(_selectedHero, _selectedMap, _playWithBots));
				                         DispatchEvent(new WindowEvent<StartGameWindow>(WindowActionType.Close));
			                         };
			if (IsHeroChoiseState)
			{
				TrySendPickedHero(selectedHero);
			}
			else
			{
				_startGameHelper.TryStartGame(selectedHero, _selectedMap, _playWithBots, IsEnemyTeamVisible, startGameAction);
			}
		}

		/// <summary>
		/// Builds a chain of checks on a ConditionalExecutor, each reporting through
		/// executeNextCondition; the final action dispatches PickHeroForPartyEvent and closes the
		/// window.
		/// </summary>
		private void TrySendPickedHero(Hero hero)
		{
			var executor = new ConditionalExecutor(() =>
			                                       {
				                                       DispatchEvent(new PickHeroForPartyEvent(_selectedHero));
				                                       DispatchEvent(new WindowEvent<StartGameWindow>(WindowActionType.Close));
			                                       });
			
			executor.AddCondition(executeNextCondition =>
			                      {
									  // An incomplete talent set shows an error and reports false
									  // only after the dialog is dismissed.
									  if (!hero.TalentSet.IsValid)
									  {
										  DispatchEvent(new ShowDialogEvent(new OkDialogState(TextResources.TalentSetCantAchiveLevelError, () => executeNextCondition(false)), WindowPriority.Important));										  
									  }
									  else
									  {
										  executeNextCondition(true);
									  }
			                      });

			executor.AddCondition(executeNextCondition =>
			                      {
				                      if (hero.IsBusyInBuilding)
				                      {
					                      // A hero in a tavern only gets an OK dialog, and this
					                      // branch never calls executeNextCondition; for other
					                      // buildings the yes/no answer is passed on.
					                      if (hero.BusyInBuilding is Tavern)
					                      {
						                      DispatchEvent(new ShowDialogEvent(new OkDialogState(TextResources.StartGameWindowHeroIsInTavern), WindowPriority.Important));
					                      }
					                      else
					                      {
						                      DispatchEvent(new ShowDialogEvent(new YesNoDialogState(TextResources.ProductionPanelHeroRestWillBeStopped,
						                                                                             executeNextCondition), WindowPriority.Important));
					                      }
				                      }
				                      else
				                      {
					                      executeNextCondition(true);
				                      }
			                      });

			executor.AddCondition(executeNextCondition =>
			                      {
				                      var necessaryEndurance = _selectedMap != null ? _selectedMap.EnduranceGain : _heroes.RequiredEnergyForSession;
				                      // A tired hero needs confirmation; the yes/no answer is
				                      // passed to the chain.
				                      if (hero.Energy < necessaryEndurance)
				                      {
					                      DispatchEvent(new ShowDialogEvent(new YesNoDialogState(TextResources.HeroChoiceHeroIsTired,
					                                                                             executeNextCondition), WindowPriority.Important));
				                      }
				                      else
				                      {
					                      executeNextCondition(true);
				                      }
			                      });

			executor.AddCondition(executeNextCondition =>
								  {
									  // The force warning applies only to a Tambur map with no
									  // owner enemies, unless the map allows bots and the enemy
									  // team is visible.
									  var isItTamburWithGamePlayAvaliable = _selectedMap != null && _selectedMap.PartyMode == PartyMode.Tambur
										  && !_party.Party.OwnerEnemies.Any()
										  && !(_selectedMap.CanBePlayedWithBots && IsEnemyTeamVisible);

									  if (isItTamburWithGamePlayAvaliable && hero.ForceIsTooLow)
									  {
										  DispatchEvent(new ShowDialogEvent(new OkDialogState(TextResources.StartGameWindow_notEnoughForceForRank), WindowPriority.Important));
									  }

									  // The low-force dialog is informational only: this check
									  // always reports true.
									  executeNextCondition(true);
								  });

			executor.Execute();
		}

		/// <summary>
		/// The button is disabled while matchmaking is cancelling or active, and when no hero is
		/// selected.
		/// </summary>
		private void UpdateStartButton()
		{
			_btnStartGame.Text = IsHeroChoiseState ? TextResources.HeroChoisePickHeroBtn : TextResources.HeroChoiseStartGameBtn;
			
			if (_matchMakingViewModel.State != MatchmakingState.Cancelling)
			{
				_btnStartGame.Enabled = !_matchMakingViewModel.IsActive && _selectedHero != null;
			}
			else
			{
				_btnStartGame.Enabled = false;
			}
		}

		/// <summary>
		/// Closes this window and opens the hero management window with this window's type,
		/// switching it to the talents of the selected hero.
		/// </summary>
		private void OnEditTalents(object sender, MouseEvent e)
		{
			if (_selectedHero == null)
			{
				return;
			}
			CLI.Debug("OnEditTalents Clicked from Start Game Window ");			
			DispatchEvent(new WindowEvent<StartGameWindow>(WindowActionType.Close));
            DispatchEvent(new WindowEvent<NewHeroManageWindow>(WindowActionType.Open, typeof(StartGameWindow), w =>
            {
               w.SwitchToTalents(_selectedHero);
            }));			
		}

		/// <summary>
		/// Exposes the protected DispatchEvent to code that holds this window as
		/// IForceEventDispathcer.
		/// </summary>
		public void ForceDispatchEvent<T>(T evt) where T : Event
		{
			DispatchEvent(evt);
		}
	}
}

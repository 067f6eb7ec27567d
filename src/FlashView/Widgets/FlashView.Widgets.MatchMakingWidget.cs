/*
 * Drives the matchmaking overlay: our own portrait, pooled teammate and enemy portraits, the
 * team-visibility toggles, a shared accept dialog used for match, reconnect and party-invite
 * prompts, and the start button. View-model events for state, match info, party list, party owner
 * and lord config all lead into UpdateTeamButtons and LayoutPortraits, which rebuild the portrait
 * pools from current party membership. SetMatchMakingState first runs ResetVisual, which closes
 * the dialog and detaches its handlers, and only then subscribes the handler for the new state.
 * Each dialog handler detaches itself after one answer. The start button runs a chain of map and
 * party checks before dispatching a start event.
 */
#region Using Directives

using Flash;
using Flash.Controls;
using Flash.Utils;
using EventHelper = Flash.Utils.EventHelper;

using FlashView.Controls;
using FlashView.Controls.Matchmaking;
using FlashView.Controls.NewHeroManageControls;
using FlashView.Events;
using FlashView.Events.PlayersIvents;
using FlashView.Utils;
using FlashView.Windows;
using FlashView.Windows.DialogStates;

using CydeRa;

using Unity.Components;
using SoundsManager = Unity.Components.SoundsManager;

using UnityEngine;

using UILocalization;

using ViewModel.Entities;
using ViewModel.Models;
using ViewModel.Utils;

using System;
using System.Collections.Generic;
using System.Linq;

#endregion

using ViewModel.Models;

namespace FlashView.Widgets
{
    internal class MatchMakingWidget : Widget, IForceEventDispathcer
    {
        /// <summary>
        /// Our own portrait. It is handled apart from the pools and is not counted in the teammate
        /// slot numbers.
        /// </summary>
        [Bind("matchmakingHeroIcon_mc")]
        private readonly MatchMakingHeroPortrait _ourPortrait = new MatchMakingHeroPortrait { IsOurPortrait = true };

        /// <summary>
        /// Teammate and enemy templates. Init hides them, and the pool factories clone them for
        /// every active portrait.
        /// </summary>
        [Bind("matchmakingTeam1")]
        private readonly MatchMakingHeroPortrait _teammateTemplate = new MatchMakingHeroPortrait();

        [Bind("matchmakingTeam2")]
        private readonly MatchMakingHeroPortrait _enemyTemplate = new MatchMakingHeroPortrait();

        [Bind("globeCombo")]
        private readonly MovieClip _globeCombo = new MovieClip();

        [Bind("teamCombo")]
        private readonly MovieClip _teamCombo = new MovieClip();

        [Bind("MMShade")]
        private readonly MovieClip _back = new MovieClip();

        [Bind("grouping_pnl")]
        private readonly StartGamePanel _startGamePanel;

        private MatchmakingState _currentState;

        private readonly MatchMakingAcceptDialog _acceptDialog;
        private readonly PartyViewModel _partyViewModel;
        private readonly MatchMakingViewModel _matchMakingViewModel;
        private readonly LordViewModel _lordViewModel;
        private readonly FriendsViewModel _friendsViewModel;
        private readonly HeroesViewModel _heroes;
        private readonly IgnoredPlayersViewModel _ignoredPlayersViewModel;
        private readonly StartGameOpenHandler _startGameOpenHandler;
        private readonly Control _resourceWidget;
        /// <summary>
        /// Pools of cloned portraits. ActiveItems order decides slot position, and LayoutPortraits
        /// computes the screen coordinates from it.
        /// </summary>
        private readonly ObjectPool<MatchMakingHeroPortrait> _portraits;
        private readonly ObjectPool<MatchMakingHeroPortrait> _enemyPortraits;
        private readonly StartGameHelper _startGameHelper;

        private bool _isOurTeamVisible;
        private bool _isEnemyHeroesVisible;
        /// <summary>
        /// Read from LordConfig only when it changes. It takes effect on the next
        /// UpdateTeamButtons.
        /// </summary>
        private bool _isEnemyPortaitsDisabled;

        private Map _selectedMap;

        private bool _playWithBots;
        /// <summary>
        /// Set while a party-invite prompt is open. It and _inviter are cleared together by
        /// RemoveInvite, Close and OnAcceptInvite.
        /// </summary>
        private bool _joinPartyDialogVisible;
        private Player _inviter;

        private Hero _selectedHero;

        public MatchMakingWidget(MatchMakingViewModel matchMakingViewModel, MatchMakingAcceptDialog acceptDialog, PartyViewModel partyViewModel, LordViewModel lordViewModel, FriendsViewModel friendsViewModel, GuildViewModel guildViewModel, MapsViewModel maps, HeroesViewModel heroes, IgnoredPlayersViewModel ignoredPlayersViewModel, StartGameOpenHandler startGameOpenHandler, Control resourceWidget)
        {
            // The factory lambda runs only when GetNew is called, so it sees _partyViewModel even
            // though that field is assigned further down in the constructor. SetChildIndex(p, 0)
            // puts each new clone behind its siblings.
            _portraits = new ObjectPool<MatchMakingHeroPortrait>(() =>
            {
                var p = DisplayObject.Instantiate(_teammateTemplate);
                p.SetModels(_partyViewModel, friendsViewModel, lordViewModel, guildViewModel, ignoredPlayersViewModel);
                SetChildIndex(p, 0);
                return p;
            });
            _enemyPortraits = new ObjectPool<MatchMakingHeroPortrait>(() =>
            {
                var p = DisplayObject.Instantiate(_enemyTemplate);
                // Identical to the teammate factory except for the enemy template and the extra
                // true argument to SetModels.
                p.SetModels(_partyViewModel, friendsViewModel, lordViewModel, guildViewModel, ignoredPlayersViewModel, true);
                SetChildIndex(p, 0);
                return p;
            });
            _ourPortrait.SetModels(friendsViewModel, lordViewModel, ignoredPlayersViewModel);
            _startGamePanel = new StartGamePanel(partyViewModel, lordViewModel, maps, matchMakingViewModel);

            _lordViewModel = lordViewModel;

            _friendsViewModel = friendsViewModel;

            _ignoredPlayersViewModel = ignoredPlayersViewModel;
            // Only caches the flag. The enemy button is not refreshed until something else calls
            // UpdateTeamButtons.
            _lordViewModel.LordConfig.Changed += c => LordConfigchanged();

            _heroes = heroes;

            _startGameOpenHandler = startGameOpenHandler;
            _resourceWidget = resourceWidget;
            _matchMakingViewModel = matchMakingViewModel;
            _matchMakingViewModel.StateChanged += () => SetMatchMakingState(_matchMakingViewModel.State);
            // A new match info can carry a MatchMakingHero, which LayoutPortraits applies to our
            // portrait when we are not in a party.
            _matchMakingViewModel.MatchInfo.Changed += matchInfo => LayoutPortraits();

            _partyViewModel = partyViewModel;
            // Members already present get their Changed subscription here. Members added later are
            // subscribed in OnPartyListChange.
            foreach (PartyMember partyMember in _partyViewModel)
            {
                partyMember.Changed += UpdatePortraitContent;
            }
            _partyViewModel.ListChanged += OnPartyListChange;
            _partyViewModel.OwnerUpdated += () =>
            {
                UpdateTeamButtons();
                LayoutPortraits();
            };

            _acceptDialog = acceptDialog;

            _startGameHelper = new StartGameHelper(this, partyViewModel, heroes);
        }

        /// <summary>
        /// Raised by either visibility setter, and only when the value actually changes.
        /// </summary>
        public event System.Action TeamVisibilityChanged;

        public bool IsOurTeamVisible
        {
            get { return _isOurTeamVisible; }
            // Hiding our team while the party is empty also hides the enemy team, and that setter
            // does the layout. In every other case this setter lays out directly. Hiding also
            // clears SelectedHero, which runs LayoutPortraits again.
            set
            {
                bool oldValue = _isOurTeamVisible;
                _isOurTeamVisible = value;
                _startGamePanel.LeftButton.Checked = value;
                if (!value && !_partyViewModel.Any())
                {
                    IsEnemyTeamVisible = false;
                }
                else
                {
                    LayoutPortraits();
                }

                if (oldValue != value)
                {
                    EventHelper.Invoke(TeamVisibilityChanged);
                }

                if (!value)
                {
                    SelectedHero = null;
                }
            }
        }

        public bool IsEnemyTeamVisible
        {
            get { return _isEnemyHeroesVisible; }
            // Showing enemies forces our team visible. The recursion stops there, because
            // IsOurTeamVisible = true takes the layout branch and does not touch this property.
            set
            {
                bool oldValue = _isEnemyHeroesVisible;
                _isEnemyHeroesVisible = value;
                _startGamePanel.InviteEnemiesBtn.Checked = value;
                if (value)
                {
                    IsOurTeamVisible = true;
                }
                else
                {
                    LayoutPortraits();
                }

                if (oldValue != value)
                {
                    EventHelper.Invoke(TeamVisibilityChanged);
                }
            }
        }

        public Hero SelectedHero
        {
            get { return _selectedHero; }
            // The public setter re-lays out. LayoutPortraits itself calls SetSelectedHero instead,
            // so it never triggers itself.
            set
            {
                SetSelectedHero(value);
                LayoutPortraits();
            }
        }

        /// <summary>
        /// Keeps the panel's hero-selected state in step with the field, without doing any layout.
        /// </summary>
        private void SetSelectedHero(Hero value)
        {
            _selectedHero = value;
            _startGamePanel.IsHeroSelected = value != null;
        }

        protected override void Init()
        {
            base.Init();
            // The right-hand assignment runs first, so the enemy team is hidden before our team.
            IsOurTeamVisible = IsEnemyTeamVisible = false;

            _startGamePanel.LeftButton.Click += (o, s) => IsOurTeamVisible = !IsOurTeamVisible;
            _startGamePanel.InviteEnemiesBtn.Click += (o, s) => IsEnemyTeamVisible = !IsEnemyTeamVisible;

            _globeCombo.Visible = false;
            _teamCombo.Visible = false;
            _back.Visible = false;

            _startGamePanel.StartButtonClicked += OnStartGameClicked;

            _teammateTemplate.Visible = false;
            _enemyTemplate.Visible = false;
            // Aligns the enemy row vertically with the teammate row. LayoutPortraits positions
            // every enemy from _enemyTemplate.Y.
            _enemyTemplate.Y = _teammateTemplate.Y;

            _ourPortrait.SetKickMessageTextConfirmation(TextResources.MatchMackingKickMeQuestion);

            // At this point _currentState is None and both teams are hidden, so LayoutPortraits
            // takes its early exit and clears every portrait.
            ResetVisual();

            _ourPortrait.PortraitClicked += OnOurPortraitClicked;
            _startGamePanel.MapSelected += SetMapForParty;
        }

        private void LordConfigchanged()
        {
            _isEnemyPortaitsDisabled = _lordViewModel.LordConfig.IsEnemyPortaitsDisabled;
        }

        /// <summary>
        /// PickMapEvent is always dispatched. PickMapForPartyEvent is added only when a party
        /// exists and we lead it. The map and bot choice are stored because FillPortraits capacity,
        /// showBot and StartParty all read them later.
        /// </summary>
        private void SetMapForParty(Map map, bool playWithBots)
        {
            _selectedMap = map;
            _playWithBots = playWithBots;
            DispatchEvent(new PickMapEvent(map, playWithBots));
            if (_partyViewModel.Count > 0 && IsImLeed())
            {
                DispatchEvent(new PickMapForPartyEvent(map, playWithBots));
            }
            UpdateTeamButtons();
            LayoutPortraits();
        }

        /// <summary>
        /// Returns true when we are not a member of the party, so someone playing alone counts as
        /// the leader.
        /// </summary>
        private bool IsImLeed()
        {
            var me = _partyViewModel.GetById(_lordViewModel.UserId);
            if (me == null) { return true; }
            return _partyViewModel.Owner == me;
        }

        public void AskToJoinParty(Player inviter)
        {
            // Refuses automatically when a party already exists, when matchmaking is in any state
            // other than None, or when another invite prompt is already open. In those cases an
            // immediate negative PartyJoinResponseEvent is sent.
            if ((_currentState == MatchmakingState.None && _partyViewModel.Count > 0) ||
                (_currentState != MatchmakingState.None || _joinPartyDialogVisible))
            {
                CLI.Debug("AskToJoinParty autoRefuse _currentState == MatchmakingState.None && _partyViewModel.Count > 0 ) || _currentState != MatchmakingState.None ) || _joinPartyDialogVisible");
                DispatchEvent(new PartyJoinResponseEvent(inviter, false));
                return;
            }
            _joinPartyDialogVisible = true;
            _inviter = inviter;
            _acceptDialog.AcceptResult += OnAcceptInvite;
            // The dialog and the panel timer both count down from AcceptPartyTime. The answer
            // arrives in OnAcceptInvite.
            _acceptDialog.Show(string.Format(TextResources.PartyJoinDialogText, inviter.NickName), _matchMakingViewModel.AcceptPartyTime, true);
            _startGamePanel.SetTimer(new ReversedUITimer(_matchMakingViewModel.AcceptPartyTime));
        }

        public void RemoveInvite(Player user)
        {
            // Acts only when the open prompt belongs to this same inviter. Withdrawals from other
            // players are ignored.
            if (!_joinPartyDialogVisible || _inviter == null || _inviter != user) { return; }
            CLI.Debug("RemoveInvite " + user.NickName);
            _acceptDialog.AcceptResult -= OnAcceptInvite;
            _acceptDialog.Close();
            _joinPartyDialogVisible = false;
            _inviter = null;
        }


        /// <summary>
        /// _currentState is stored before ResetVisual, so the button and layout updates in that
        /// call already see the new state. Closing first also drops any earlier dialog
        /// subscription, so each case below adds its handler to a clean dialog.
        /// </summary>
        private void SetMatchMakingState(MatchmakingState state)
        {
            _currentState = state;

            ResetVisual();

            switch (state)
            {
                case MatchmakingState.None:
                    DeselectHero();
                    break;
                case MatchmakingState.Started:
                    _ourPortrait.LoadLord(_lordViewModel);
                    break;
                case MatchmakingState.WaitAccept:
                // Both waiting states share one confirmation flow. The matching dialog handler is
                // OnAcceptResult_AcceptMatch.
                case MatchmakingState.WaitAcceptForMap:
                    SetWaitAcceptState();
                    break;
                case MatchmakingState.Started2:
                    _startGameOpenHandler.OpenTambur();
                    break;
                case MatchmakingState.ReconnectToSpectate:
                    SetReconnectToSpectatorState();
                    break;
                case MatchmakingState.ReconnectToMatch:
                case MatchmakingState.ReconnectSpectate:
                    SetReconnectToMatchState();
                    break;
            }
        }

        /// <summary>
        /// Called on every state change and once from Init. It closes any dialog, refreshes buttons
        /// and portraits, and closes the tambur view through the handler.
        /// </summary>
        private void ResetVisual()
        {
            Close();

            UpdateTeamButtons();
            LayoutPortraits();

            _startGameOpenHandler.CloseTambur();
        }

        /// <summary>
        /// Removes all three dialog handlers. Removing a delegate that was never added has no
        /// effect, so this works whichever prompt is open. It also forgets any pending invite.
        /// </summary>
        public override void Close()
        {
            _acceptDialog.AcceptResult -= OnAcceptResult_AcceptMatch;
            _acceptDialog.AcceptResult -= OnAcceptResult_ReconnectToMatch;
            _acceptDialog.AcceptResult -= OnAcceptInvite;
            _acceptDialog.Close();
            _joinPartyDialogVisible = false;
            _inviter = null;
        }

        private void SetWaitAcceptState()
        {
            SoundsManager.Sound.PlayUI("MMFound");
            MatchInfo matchInfo = _matchMakingViewModel.MatchInfo;
            _acceptDialog.AcceptResult += OnAcceptResult_AcceptMatch;
            // IsManeures chooses which confirmation text is shown. The timeout comes from the
            // match info's AcceptTime.
            string text = matchInfo.IsManeures ? TextResources.MatchmakingManeuresConfirmation : TextResources.MatchmakingConfirmation;
            _acceptDialog.Show(text, matchInfo.AcceptTime, true, matchInfo.Map);
        }

        private void SetReconnectToSpectatorState()
        {
            _ourPortrait.LoadLord(_lordViewModel);
            ShowReconnectDialog(TextResources.MatchmakingReconnectToSpectateDlgText);
        }

        private void SetReconnectToMatchState()
        {
            ShowReconnectDialog(TextResources.MatchmakingReconnectDlgText);
        }

        /// <summary>
        /// Shared by both reconnect states. Unlike the other dialogs, the third Show argument comes
        /// from IsReconnectSupport. The panel timer is started with the same ReconnectTime.
        /// </summary>
        private void ShowReconnectDialog(string reconnectText)
        {
            _acceptDialog.AcceptResult += OnAcceptResult_ReconnectToMatch;
            _acceptDialog.Show(reconnectText,
                               _matchMakingViewModel.ReconnectTime,
                               _matchMakingViewModel.IsReconnectSupport,
                               _matchMakingViewModel.MatchInfo.Map);
            _startGamePanel.SetTimer(new ReversedUITimer(_matchMakingViewModel.ReconnectTime));
        }

        /// <summary>
        /// Keeps the Changed subscriptions in step with the list, so each current member stays
        /// subscribed. Clear is checked for null Items before unsubscribing.
        /// </summary>
        private void OnPartyListChange(object sender, NotifiesListChangedArgs<PartyMember> e)
        {
            UpdateTeamButtons();

            switch (e.ListChangedType)
            {
                case NotifiesListChangedType.Add:
                case NotifiesListChangedType.AddRange:
                    foreach (var partyMember in e.Items)
                    {
                        partyMember.Changed += UpdatePortraitContent;
                    }
                    break;
                case NotifiesListChangedType.Remove:
                    e.Item.Changed -= UpdatePortraitContent;
                    break;
                case NotifiesListChangedType.Clear:
                    if (e.Items != null)
                    {
                        foreach (var partyMember in e.Items)
                        {
                            partyMember.Changed -= UpdatePortraitContent;
                        }
                    }
                    break;
            }

            LayoutPortraits();

            // If a hero was chosen before joining the party and our member has no hero class yet
            // (HeroClassId 0), the choice is pushed to the party.
            if (SelectedHero != null && _partyViewModel.Any())
            {
                var me = _partyViewModel.GetById(_lordViewModel.UserId);
                if (me != null && me.HeroClassId == 0)
                {
                    DispatchEvent(new PickHeroForPartyEvent(SelectedHero));
                }
            }
        }

        /// <summary>
        /// Both buttons start enabled, with the enemy button subject to the config flag. If we are
        /// in a non-empty party, our team is forced visible and locked. Any member on the other
        /// side of the owner forces enemies visible and locks that button too. If we are not the
        /// owner, the enemy button is locked and enemy visibility follows _playWithBots. During any
        /// active matchmaking state both buttons are disabled.
        /// </summary>
        private void UpdateTeamButtons()
        {
            _startGamePanel.InviteEnemiesBtn.Enabled = !_isEnemyPortaitsDisabled;
            _startGamePanel.LeftButton.Enabled = true;
            var ourMember = _partyViewModel.GetById(_lordViewModel.UserId);
            if (ourMember != null && _partyViewModel.Any())
            {
                IsOurTeamVisible = true;
                _startGamePanel.LeftButton.Enabled = false;

                if (_partyViewModel.Any(p => p != null && p.EnemyToOwmer != ourMember.EnemyToOwmer))
                {
                    IsEnemyTeamVisible = true;
                    _startGamePanel.InviteEnemiesBtn.Enabled = false;
                }
                else if (ourMember != _partyViewModel.Owner)
                {
                    _startGamePanel.InviteEnemiesBtn.Enabled = false;
                    IsEnemyTeamVisible = _playWithBots;
                }
            }
            if (_currentState != MatchmakingState.None)
            {
                _startGamePanel.InviteEnemiesBtn.Enabled = _startGamePanel.LeftButton.Enabled = false;
            }
        }

        private void UpdatePortraitContent(PartyMember obj)
        {
            LayoutPortraits();
        }

        /// <summary>
        /// Clears everything while in a match (Started2), or while idle with both teams hidden.
        /// Otherwise it loads our portrait, splits the party into our side and the enemy side,
        /// refills both pools, and positions them.
        /// </summary>
        private void LayoutPortraits()
        {
            _startGamePanel.UpdateGlobe();

            bool inMatch = _currentState == MatchmakingState.Started2;
            bool showNoTeams = _currentState == MatchmakingState.None && !IsEnemyTeamVisible && !IsOurTeamVisible;

            if (inMatch || showNoTeams)
            {
                ClearPortraits();

                _ourPortrait.Visible = false;
                return;
            }

            var ourMember = _partyViewModel.GetById(_lordViewModel.UserId);
            IEnumerable<PartyMember> inOurTeam = null;
            IEnumerable<PartyMember> inEnemyTeam = null;

            _ourPortrait.Visible = true;
            bool imLead = true;

            // In a party, our portrait shows our member and leader status, and the selected hero
            // follows our member's HeroClassId. Teammates share our EnemyToOwmer value, excluding
            // ourselves. Enemies have the opposite value.
            if (ourMember != null && _partyViewModel.Owner != null)
            {
                imLead = (_partyViewModel.Owner == ourMember);
                _startGamePanel.UpdateGlobe();

                _ourPortrait.LoadPartyMember(ourMember, true, imLead, true);

                if (ourMember.HeroClassId != 0)
                {
                    SetSelectedHero(_heroes.FirstOrDefault(h => h.ClassId == ourMember.HeroClassId));
                }

                inOurTeam = _partyViewModel.Where(p => p != ourMember && p != null && p.EnemyToOwmer == ourMember.EnemyToOwmer).ToList();
                inEnemyTeam = _partyViewModel.Where(p => p != null && p.EnemyToOwmer != ourMember.EnemyToOwmer).ToList();

            }
            else
            {
                // When we are not in a party, the hero from match info wins over the locally
                // selected one. If there is neither, the lord portrait is shown. Both team lists
                // are empty, so the pools hold only empty slots.
                Hero hero;
                if (_matchMakingViewModel.MatchInfo.MatchMakingHero != null)
                {
                    hero = _matchMakingViewModel.MatchInfo.MatchMakingHero;
                    SetSelectedHero(hero);
                }
                else
                {
                    hero = SelectedHero;
                }

                if (hero != null)
                {
                    _ourPortrait.SetOurHeroData(hero, _lordViewModel.Gender);
                }
                else
                {
                    _ourPortrait.LoadLord(_lordViewModel);
                }

                inOurTeam = new List<PartyMember>(0);
                inEnemyTeam = new List<PartyMember>(0);
            }

            bool isInMM = _currentState != MatchmakingState.None;

            // Without a map, our side allows 5 players. Enemy capacity is 0 unless the map is in
            // Vs mode. Bot slots show only when the map allows bots, enemies are visible and no
            // real enemies are in the party.
            var partCap = _selectedMap != null ? _selectedMap.TeamSize : 5;
            var enemyCap = (_selectedMap != null && _selectedMap.PartyMode == PartyMode.Vs) ? partCap : 0;
            var showBot = _selectedMap != null && _selectedMap.CanBePlayedWithBots && IsEnemyTeamVisible && !inEnemyTeam.Any();

            // Teammates always get 4 slots, because our portrait is separate. Capacity is partCap
            // - 1 for the same reason. For example, TeamSize 3 gives capacity 2, so teammate slots
            // 2 and 3 are shaded.
            FillPortraits(imLead, _portraits, inOurTeam, IsOurTeamVisible, isInMM, 4, partCap - 1, showBot);

            // Enemies get 5 slots. With a Vs map of TeamSize 3, slots 3 and 4 are shaded. On a
            // non-Vs map the capacity is 0, so every enemy slot is shaded.
            FillPortraits(imLead, _enemyPortraits, inEnemyTeam, IsEnemyTeamVisible, isInMM, 5, enemyCap, showBot);

            // Below 1280 pixels wide, teammates wrap into two columns. Index i goes to column i %
            // 2 and row i / 2, so slots 0 to 3 fill (0,0), (1,0), (0,1), (1,1).
            var teamInTwoRows = Screen.width < 1280;
            var teammateWidth = _teammateTemplate.Width;
            var teammateHeigth = _teammateTemplate.Height;
            int i = 0;
            foreach (var p in _portraits.ActiveItems)
            {
                p.X = _teammateTemplate.X + teammateWidth * (teamInTwoRows ? i % 2 : i);
                p.Y = _teammateTemplate.Y + (teamInTwoRows ? teammateHeigth * (i / 2) : 0);
                i++;
            }

            i = 0;
            var enemyXStart = Screen.width - teammateWidth;
            // Enemies fill from the right screen edge leftward. On narrow screens, indexes 3 and 4
            // drop to a second row starting two widths left of the edge: i=3 at enemyXStart-2w and
            // i=4 at enemyXStart-w.
            foreach (var p in _enemyPortraits.ActiveItems)
            {
                bool secondEnemyLine = teamInTwoRows && i >= 3;
                if (secondEnemyLine)
                {
                    p.X = enemyXStart - 2 * teammateWidth + teammateWidth * (i - 3);
                }
                else
                {
                    p.X = enemyXStart - i * teammateWidth;
                }
                p.Y = _enemyTemplate.Y + (secondEnemyLine ? teammateHeigth : 0);
                i++;
            }

            foreach (var p in _portraits.ActiveItems.Concat(_enemyPortraits.ActiveItems))
            {
                p.ShowColorBorder = IsEnemyTeamVisible;
            }

            _ourPortrait.ShowColorBorder = IsEnemyTeamVisible;

            // Moves the start panel to the last child index. New portraits were inserted at index
            // 0, so the panel ends up on top of them.
            SetChildIndex(_startGamePanel, Children.Count -1);

            // The resource widget is hidden whenever the enemy team is shown, and ClearPortraits
            // shows it again.
            _resourceWidget.Visible = !IsEnemyTeamVisible;
        }

        private void ClearPortraits()
        {
            _portraits.ClearAllActiveItems(ClearPortrait);
            _enemyPortraits.ClearAllActiveItems(ClearPortrait);
            _resourceWidget.Visible = true;
        }

        /// <summary>
        /// First releases every active portrait whose member is no longer listed, which includes
        /// all empty slots because their PartyMember is null. It then reuses or takes a portrait
        /// for each member, sorts them, pads with empty slots up to portraitsCap, and shades slots
        /// at or beyond mapPlayerCapacity.
        /// </summary>
        private void FillPortraits(bool imLead, ObjectPool<MatchMakingHeroPortrait> portraits, IEnumerable<PartyMember> members, 
            bool showSlots, bool isInMM, int portraitsCap, int mapPlayerCapacity, bool showBots)
        {
            // ToList takes a snapshot, because ReleaseObject changes ActiveItems during the loop.
            foreach (var portrait in portraits.ActiveItems.ToList())
            {
                if (portrait.PartyMember != null && members.Contains(portrait.PartyMember))
                { continue; }

                ClearPortrait(portrait);
                portraits.ReleaseObject(portrait);
            }

            foreach (PartyMember partyMember in members)
            {
                var portrait = portraits.ActiveItems.FirstOrDefault(i => i.PartyMember == partyMember);

                if (portrait == null)
                {
                    portrait = portraits.GetNew();
                    // Only freshly taken portraits are made visible. Reused ones keep the
                    // visibility they already had.
                    portrait.Visible = true;
                }

                portrait.LoadPartyMember(partyMember, imLead, partyMember == _partyViewModel.Owner);
                portrait.SetKickMessageTextConfirmation(TextResources.MatchMackingKickMemberQuestion + " " + partyMember.Player.NickName + "?");
            }

            // For a non-leader, the owner's portrait sorts first. All other portraits follow the
            // party list order. Empty slots are added after the sort, so they always come last.
            Comparison<MatchMakingHeroPortrait> comparison = (a, b) =>
            {
                if (!imLead && a.PartyMember == _partyViewModel.Owner) { return -1; }
                if (!imLead && b.PartyMember == _partyViewModel.Owner) { return 1; }

                return _partyViewModel.IndexOf(a.PartyMember).CompareTo(_partyViewModel.IndexOf(b.PartyMember));
            };
            portraits.SortActiveItems(comparison);

            // When there are more members than portraitsCap, this count is negative and no slots
            // are added.
            int emptySlotsToCreate = portraitsCap - portraits.ActiveItems.Count();
            for (int i = 0; i < emptySlotsToCreate; i++)
            {
                var portrait = portraits.GetNew();
                portrait.LoadEmptySlot(showBots);
                // Empty slots are hidden during matchmaking and whenever the side is toggled off.
                portrait.Visible = !isInMM && showSlots;
            }

            int portNum = 0;
            foreach (var portrait in portraits.ActiveItems)
            {
                portrait.ShadeVisible = portNum >= mapPlayerCapacity;
                portNum++;
            }
        }

        /// <summary>
        /// Hides the portrait and unloads its member before it goes back to a pool, so a reused
        /// portrait carries no stale member.
        /// </summary>
        private static void ClearPortrait(MatchMakingHeroPortrait portrait)
        {
            portrait.Visible = false;
            portrait.LoadPartyMember(null, false, false);
        }

        /// <summary>
        /// Single-use: the handler detaches itself after forwarding the answer as
        /// MatchmakingConfirmEvent.
        /// </summary>
        private void OnAcceptResult_AcceptMatch(bool accepted)
        {
            Debug.Log("AcceptResult=" + accepted);
            DispatchEvent(new MatchmakingConfirmEvent(accepted));
            _acceptDialog.AcceptResult -= OnAcceptResult_AcceptMatch;
        }

        /// <summary>
        /// Single-use like the match handler, but it forwards the answer as
        /// MatchMakingReconnectEvent.
        /// </summary>
        private void OnAcceptResult_ReconnectToMatch(bool accepted)
        {
            Debug.Log("AcceptResult=" + accepted);
            DispatchEvent(new MatchMakingReconnectEvent(accepted));
            _acceptDialog.AcceptResult -= OnAcceptResult_ReconnectToMatch;
        }

        private void OnCancelMatchmaking()
        {
            DispatchEvent(new MatchmakingCancelEvent());
        }

        /// <summary>
        /// Clears the hero only when we are alone and our team is hidden. It also clears the
        /// match-info hero, otherwise LayoutPortraits would restore it.
        /// </summary>
        private void DeselectHero()
        {
            if (_partyViewModel.Count == 0 && !IsOurTeamVisible)
            {
                SetSelectedHero(null);
                _matchMakingViewModel.MatchInfo.MatchMakingHero = null;
            }
        }

        /// <summary>
        /// During matchmaking the button asks for cancel confirmation. Otherwise it starts as a
        /// party or solo depending on whether a party exists.
        /// </summary>
        private void OnStartGameClicked()
        {
            if (_matchMakingViewModel.State != MatchmakingState.None)
            {
                ShowDialog(new YesNoDialogState(TextResources.MatchmakingCancel, OnCancelMatchmaking));
            }
            else if (_partyViewModel.Count > 0)
            {
                StartParty();
            }
            else
            {
                StartSingle();
            }
        }

        /// <summary>
        /// With no hero chosen, the start-game screen opens instead. Otherwise the helper decides
        /// whether the callback that dispatches StartGameEvent runs.
        /// </summary>
        private void StartSingle()
        {
            if (SelectedHero == null)
            {
                _startGameOpenHandler.OpenStartGame();
                return;
            }

            _startGameHelper.TryStartGame(SelectedHero, _selectedMap, _playWithBots, IsEnemyTeamVisible, () =>
                DispatchEvent(new StartGameEvent(SelectedHero, _selectedMap, _playWithBots)));
        }

        private void OnOurPortraitClicked()
        {
            if (_currentState == MatchmakingState.None)
            {
                _startGameOpenHandler.OpenStartGame();
            }
        }

        /// <summary>
        /// Checks run in order, and the first failure shows a dialog and returns without
        /// dispatching. It is reached only when the party is non-empty, so Max and First below
        /// always have members to work on.
        /// </summary>
        private void StartParty()
        {
            if (_selectedMap == null)
            {
                CLI.Assert("Start Matchmaking button pressed, but map is null.");
                return;
            }

            // A party that includes players on the other side needs a Vs map. Otherwise the party
            // may not be larger than TeamSize.
            if (_partyViewModel.OwnerEnemies.Any())
            {
                if (_selectedMap.PartyMode != PartyMode.Vs)
                {
                    ShowDialog(new OkDialogState(TextResources.Matchmaking_MapNotForEnemies));
                    return;
                }
            }
            else if (_partyViewModel.Count > _selectedMap.TeamSize)
            {
                ShowDialog(new OkDialogState(string.Format(TextResources.MatchmakingPartyTooBigForMap, _selectedMap.TeamSize)));
                return;
            }

            if (_partyViewModel.Count > 0 && _selectedMap.PartyMode == PartyMode.None)
            {
                ShowDialog(new OkDialogState(TextResources.Matchmaking_MapNotForParty));
                return;
            }

            // Example: TeamSize 5, MinTeamSize 3, a party of 2 and no bots gives the too-small
            // message. It uses the "needed size" text instead when MinTeamSize equals TeamSize.
            if (_selectedMap.MinTeamSize > 1 && _partyViewModel.Count < _selectedMap.MinTeamSize && !_playWithBots)
            {
                string message = string.Format(
                    _selectedMap.MinTeamSize == _selectedMap.TeamSize
                        ? TextResources.MatchMakingWidget_NeededTeamSize
                        : TextResources.MatchMakingWidget_TeamIsTooSmall,
                    _selectedMap.TeamSize,
                    _selectedMap.MinTeamSize);
                ShowDialog(new OkDialogState(message));
                return;
            }
            // Example: TeamSize 5 and MaxIncompleteTeamSize 2. A party of 3 or 4 without bots is
            // rejected, while parties of 2 or 5 pass.
            if (_partyViewModel.Count < _selectedMap.TeamSize
                && _partyViewModel.Count > _selectedMap.MaxIncompleteTeamSize
                && !_playWithBots)
            {
                ShowDialog(new OkDialogState(string.Format(TextResources.MatchMakingWidget_TooBigIncompleteParty, _selectedMap.TeamSize, _selectedMap.MaxIncompleteTeamSize)));
                return;
            }

            // Finds the member whose ban ends last. The time left is clamped to at least 1 second,
            // so the message never shows zero or a negative duration.
            int maxBannedTimeEnd = _partyViewModel.Max(pm => pm.BannedEndTime);
            if (maxBannedTimeEnd > 0)
            {
                PartyMember pm = _partyViewModel.First(m => m.BannedEndTime == maxBannedTimeEnd);
                int timeToUnban = maxBannedTimeEnd - _lordViewModel.CurrentTime;
                timeToUnban = Math.Max(timeToUnban, 1);
                ShowDialog(new OkDialogState(string.Format(TextResources.MatchMackingWidgetYouHaveLeaverInTeam, pm.Player.NickName, FlashView.Utils.TimeFormat.ToShortDuration(TimeSpan.FromSeconds(timeToUnban)))));
                return;
            }

            // Every member must be in the castle, and every member's Force must reach the map's
            // RequiredHeroForce.
            if (_partyViewModel.Count(pm => pm.Player.Status != PlayerStatus.InCastle) > 0)
            {
                ShowDialog(new OkDialogState(TextResources.MatchMackingWidgetNotAllPlayersInCastle));
                return;
            }

            if (_partyViewModel.Any(pm => pm.Force < _selectedMap.RequiredHeroForce))
            {
                string error = TextResources.MatchMakingWidget_NotEnoughtForceInParty;
                ShowDialog(new OkDialogState(error));
                return;
            }

            DispatchEvent(new StartMatchmakingWithPartyEvent(_selectedMap, _playWithBots));
        }

        /// <summary>
        /// Pins the widget to the origin, centres the panel horizontally and re-lays out the
        /// portraits, since their positions depend on Screen.width.
        /// </summary>
        protected override void OnLayout(int width, int height)
        {
            X = 0;
            Y = 0;

            _startGamePanel.X = width/2;
            LayoutPortraits();
        }

        /// <summary>
        /// Detaches first so the handler runs at most once. An invite already withdrawn by
        /// RemoveInvite or Close sends no response.
        /// </summary>
        private void OnAcceptInvite(bool result)
        {
            _acceptDialog.AcceptResult -= OnAcceptInvite;
            if (!_joinPartyDialogVisible || _inviter == null) { return; }
            CLI.Debug("OnAcceptInvite dialog resopnce " + result);
            DispatchEvent(new PartyJoinResponseEvent(_inviter, result));
            _joinPartyDialogVisible = false;
            _inviter = null;
        }

        public TutorialHighlightHelper.HighlightDescriptor Highlight(MapType mapType)
        {
            return _startGamePanel.Highlight(mapType);
        }

        public TutorialHighlightHelper.HighlightDescriptor HighlightPlayButton()
        {
            return _startGamePanel.HighlightPlayButton();
        }

        public void SelectMap(MapType mapType)
        {
            _startGamePanel.SelectMap(mapType);
        }

        /// <summary>
        /// Lets outside code raise any Flash event as if this widget had dispatched it.
        /// </summary>
        public void ForceDispatchEvent<T>(T evt) where T : Flash.Event
        {
            DispatchEvent(evt);
        }
    }
}

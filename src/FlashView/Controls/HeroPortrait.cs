/*
 * Renders one slot of a party or matchmaking view: the lord, an empty or bot slot, a party member,
 * or the user's own hero. It does this through the inner HeroPortraitButton plus level, crown,
 * status icon, rank and rating elements. Every Load/Set entry point calls ResetVisual first, so
 * elements shown by the previous content are hidden before new ones appear. Party members go
 * through UpdatePartyMemberVisual, which the TamburState setter also calls, so changing that state
 * redraws the current member. A right click on another player's portrait builds a context menu
 * whose items dispatch friend, ignore and report events; SetModels must have supplied the view
 * models before then, since that path reads them without null checks.
 */
namespace FlashView.Controls
{
    using Flash;
    using Flash.Controls;
    using FlashView.Animations;
    using FlashView.Controls.Matchmaking;
    using FlashView.Events;
    using FlashView.Events.PlayersIvents;
    using FlashView.Utils;
    using FlashView.Windows;
    using FlashView.Windows.DialogStates;
    using TamburStateEnum = FlashView.Windows.StartGameWindow.TamburStateEnum;
    using CydeRa;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using UILocalization;
    using UnityEngine;
    using ViewModel.Entities;
    using ViewModel.Models;
    using ViewModel.Utils;
    using ViewModel;
    using Math = System.Math;
    using PartyMember = ViewModel.Entities.PartyMember;

    internal class HeroPortrait : Control, IForceEventDispathcer
    {
        // Const.

        private enum StatusIconFrames
        {
            /// <summary>Ожидает.</summary>
            Pending = 6,
            /// <summary>Готов.</summary>
            ReadyToPlay = 8,
            /// <summary>Загружается.</summary>
            Loading = 10,
            /// <summary>Заблокирован.</summary>
            Banned = 11,
            /// <summary>Не активен.</summary>
            Inactive = 12,
        }

        // Fields.

        private string _kickQuestion;
        /// <summary>
        /// The player last drawn by UpdatePartyMemberVisual, or null before any member was drawn
        /// and after a redraw with no player; it decides whether the fade-in plays and is the
        /// player the kick confirmation sends.
        /// </summary>
        private Player _user;
        private bool _showColorBorder;
        private TamburStateEnum _tamburState;
        private bool _canKick;
        private bool _isLeader;
        private bool _isMyHero;
        private bool _genderVisible;

        private FriendsViewModel _friends;
        private LordViewModel _lord;
        private IgnoredPlayersViewModel _ignoredPlayers;
        /// <summary>
        /// Set by OpenContextMenu and read later by the remove-friend dialog callback.
        /// </summary>
        private Friend _friend;

        [Bind("level_mc")]
        private readonly PlayerLevelControl _playerLevel = new PlayerLevelControl();
        [Bind("crown")]
        private readonly Control _crown = new Control();
        [Bind("pending_mc")]
        [FramesCountConstraint(12)]
        private readonly SystemTooltipControl _statusIcon = new SystemTooltipControl();
        [Bind("kick_btn")]
        private readonly Button _kickButton = new Button();
        [Bind("rankIconContainer")]
        private readonly RankIcon _rankIcon = new RankIcon();
        [Bind("rating")]
        private readonly FrameText _raiting = new FrameText();
        [Bind("heroPortraitBtn")]
        protected readonly HeroPortraitButton BtnHeroPortrait = new HeroPortraitButton();
        [Bind("circle_mc")]
        private readonly Control _circle = new Control();

        // Events.

        /// <summary>Сработает при нажатии на портрет героя.</summary>
        public event Action PortraitClicked;

        // Properties.

        /// <summary>Возвращает PartyMember, загруженный в данный портрет. В случае если вместо PartyMember загружен LordViewModel и т.д. Свойство вернет null.</summary>
        public PartyMember PartyMember { get; private set; }

        /// <summary>Нужно ли обрабатывать правый клик по портрету героя на данный момент</summary>
        protected virtual bool GetAllowRightClicks { get { return true; } }

        public bool ShowColorBorder
        {
            get { return _showColorBorder; }
            set
            {
                _showColorBorder = value;
                _circle.Visible = value;
            }
        }

        public TamburStateEnum TamburState
        {
            get { return _tamburState; }
            set
            {
                _tamburState = value;
                UpdatePartyMemberVisual();
            }
        }

        /// <summary>
        /// Setting it also resizes the name field: false switches the button to the width derived
        /// from the name background, true restores the width captured at the button's Init.
        /// </summary>
        private bool GenderVisible
        {
            get { return _genderVisible; }
            set
            {
                _genderVisible = value;
                BtnHeroPortrait.SetInitialHeroNameWidth(value);
            }
        }

        // Methods.

        private void DisablePortraitElements()
        {
            // With mouse handling off, the crown and rating take no mouse events themselves.
            _crown.MouseChildren = _crown.MouseEnabled = false;
            _raiting.MouseChildren = _raiting.MouseEnabled = false;
        }

        protected override void Init()
        {
            base.Init();
            DisablePortraitElements();
            _circle.Visible = false;
            _kickButton.Click += OnKick;
            // StatusIconFrames values are frame numbers of this clip; it starts parked on the
            // Pending frame.
            _statusIcon.GotoAndStop((int)StatusIconFrames.Pending);
            _raiting.FrameTextMode = FrameTextMode.KeepMinWidth;

            // Read once here, so a subclass overriding GetAllowRightClicks decides right-click
            // handling only at Init.
            BtnHeroPortrait.AllowRightClicks = GetAllowRightClicks;
            BtnHeroPortrait.Click += OnPortraitClick;
        }

        public void SetModels(FriendsViewModel friendsViewModel, LordViewModel lordViewModel, IgnoredPlayersViewModel ignoredPlayersViewModel)
        {
            _friends = friendsViewModel;
            _lord = lordViewModel;
            _ignoredPlayers = ignoredPlayersViewModel;
        }

        protected virtual void OnPortraitClick(object sender, MouseEvent e)
        {
            // The context menu opens only for a right click on a loaded member with a player who
            // is not the lord; any other click, including a right click on an empty slot or on the
            // user's own entry, raises PortraitClicked.
            if (e.Button == MouseButton.Right && PartyMember != null && PartyMember.Player != null && _lord.UserId != PartyMember.Player.UserId)
            {
                OpenContextMenu();
                return;
            }

            EventHelper.Invoke(PortraitClicked);
        }

        private void OpenContextMenu()
        {
            var contextMenu = new List<ContextMenuItem>();

            // The member is looked up by UserId in the friends list; the result picks the add or
            // remove item and is kept for OnRemoveFromFriends.
            _friend = _friends.FirstOrDefault(player => player.UserId == PartyMember.Player.UserId);

            contextMenu.Add(
                _friend == null
                    ? new ContextMenuItem(OnAddToFriends, TextResources.ContextMenuAddToFriends)
                    : new ContextMenuItem(OnRemoveFromFriends, TextResources.ContextMenuRemoveFriend, true));

            // A player already in the ignore list gets the un-ignore item instead of the ignore
            // item.
            contextMenu.Add(
                _ignoredPlayers.FirstOrDefault(player => player.UserId == PartyMember.Player.UserId) == null
                    ? new ContextMenuItem(OnIgnoreUser, TextResources.ContextMenuIgnoreUser, true)
                    : new ContextMenuItem(OnUnIgnoreUser, TextResources.ContextMenuUnIgnoreUser));

            contextMenu.Add(new ContextMenuItem(ShowReportWindow, TextResources.ReportPlayer, true));

            DispatchEvent(new ContextMenuEvent(contextMenu));
        }

        private void OnAddToFriends()
        {
            DispatchEvent(new RequestFriendshipEvent(PartyMember.Player.ShortNickName));
        }

        private void OnRemoveFromFriends()
        {
            // The dialog callback reads _friend when confirmed, so it removes the friend found by
            // the most recent OpenContextMenu.
            DispatchEvent(new ShowDialogEvent(new YesNoDialogState(string.Format(TextResources.RemoveFriendDialog, _friend.ShortNickName), () => DispatchEvent(new RemoveFriendEvent(_friend))), WindowManager.WindowPriority.Important));
        }

        private void OnIgnoreUser()
        {
            DispatchEvent(new IgnorePlayerByIrcIdEvent(PartyMember.Player.IrcId, PartyMember.Player.ShortNickName));
        }

        private void OnUnIgnoreUser()
        {
            // The ignore list is searched again at click time; if the player is no longer in it,
            // nothing is dispatched.
            var playerToRemove = _ignoredPlayers.FirstOrDefault(player => player.UserId == PartyMember.Player.UserId);

            if (playerToRemove != null)
            {
                DispatchEvent(new RemoveIgnorEvent(playerToRemove));
            }
        }

        private void ShowReportWindow()
        {
            DispatchEvent(new WindowEvent<ReportWindow>(WindowActionType.Open, w => w.Prepare(PartyMember.Player.UserId, PartyMember.Player.ShortNickName)));
        }

        /// <summary>
        /// Shows the lord's own name and avatar with no party member; in tournament mode the level
        /// text becomes the unknown-level text.
        /// </summary>
        public void LoadLord(LordViewModel lord)
        {
            ResetVisual();
            // With PartyMember null, right clicks fall through to PortraitClicked.
            PartyMember = null;
            BtnHeroPortrait.SetPlayerName(lord.UserName);
            BtnHeroPortrait.SetPlayerAvatar(lord.AvatarImage);
            _playerLevel.Visible = true;
            _playerLevel.Text = lord.LordConfig.IsTournamentMode ? TextResources.UnknownLevel : lord.Level.ToString();
        }

        public void LoadEmptySlot(bool isBot)
        {
            ResetVisual();
            PartyMember = null;
            BtnHeroPortrait.SetPlayerName(isBot ? TextResources.MatchMakingWidget_BotHeader : TextResources.MatchMakingWidget_EmptySlotHeader);
            BtnHeroPortrait.LoadEmptySlot(isBot);
        }

        /// <summary>
        /// Overload for portraits that never show the user's own hero, so isMyHero is false.
        /// </summary>
        public void LoadPartyMember(PartyMember partyMember, bool canKick = false, bool isLeader = false)
        {
            LoadPartyMember(partyMember, canKick, isLeader, false);
        }

        public void LoadPartyMember(PartyMember partyMember, bool canKick, bool isLeader, bool isMyHero)
        {
            _canKick = canKick;
            _isLeader = isLeader;
            _isMyHero = isMyHero;
            // PartyMember must be set before the redraw, which reads it together with the three
            // flags.
            PartyMember = partyMember;
            UpdatePartyMemberVisual();
        }

        private void UpdatePartyMemberVisual()
        {
            // Starts from a fully reset portrait, so each branch below only turns on what its
            // state needs.
            ResetVisual();

            // Without a player nothing is drawn; clearing _user makes the next member that arrives
            // fade in.
            if (PartyMember == null || PartyMember.Player == null)
            {
                _user = null;
                return;
            }

            _crown.Visible = _isLeader;

            // The name takes the member's ForceColor, whose first three entries are used as red,
            // green and blue.
            BtnHeroPortrait.SetPlayerName(PartyMember.Player.NickName, new Color(PartyMember.ForceColor[0], PartyMember.ForceColor[1], PartyMember.ForceColor[2]));
            // The GenderVisible = false on the next line resizes the name again, so the
            // background-derived width is the one that stays.
            BtnHeroPortrait.SetInitialHeroNameWidth(true);

            GenderVisible = false;

            switch (PartyMember.MemberState)
            {
                case MemberState.Pending: // Если мемер пришёл, то он сразу переходит в состояние Pendind и только после этого загружается в матчмейкинг
                case MemberState.Loading:
                    _statusIcon.Visible = true;
                    _statusIcon.GotoAndStop((int)StatusIconFrames.Pending);
                    SetPlayerVisual(PartyMember.Player);
                    break;
                // In matchmaking the kick button appears only when the caller allowed kicking, and
                // the player's avatar is shown rather than a hero image.
                case MemberState.Matchmaking:
                    _kickButton.Visible = _canKick;
                    SetPlayerVisual(PartyMember.Player);
                    break;
                case MemberState.WaitingMatch:
                    // With no TamburState the slot shows the chosen hero if HeroImage is set,
                    // otherwise an unknown hero with unknown level; while another TamburState is
                    // active, the member is shown as not yet confirmed.
                    if (TamburState == TamburStateEnum.None)
                    {
                        _kickButton.Visible = _canKick;
                        if (!string.IsNullOrEmpty(PartyMember.HeroImage))
                        {
                            BtnHeroPortrait.SetHeroImage(PartyMember.HeroImage);
                            _playerLevel.Text = PartyMember.HeroLevel.ToString();
                            _playerLevel.Visible = true;

                            // A player who is still loading gets the Loading icon instead of the
                            // rating.
                            if (PartyMember.Player.Status == PlayerStatus.Loading)
                            {
                                _statusIcon.Visible = true;
                                _statusIcon.GotoAndStop((int)StatusIconFrames.Loading);
                            }
                            else
                            {
                                ShowRaiting(PartyMember.Raiting, PartyMember.HeroRankDescription, true);
                            }
                        }
                        else
                        {
                            _playerLevel.Text = TextResources.UnknownLevel;
                            _playerLevel.Visible = true;
                            BtnHeroPortrait.ShowUknownHero();
                        }
                    }
                    else
                    {
                        ShowTamburPartyMember(PartyMember, StatusIconFrames.Inactive, TextResources.StartGame_PartyMemberHeroIsNotConfirmed);
                    }
                    break;
                case MemberState.ReadyToPlay:
                    ShowTamburPartyMember(PartyMember, StatusIconFrames.ReadyToPlay, string.Empty);
                    break;
            }

            // A non-zero BannedEndTime overrides whatever the switch set: rank and rating are
            // hidden, and the Banned frame with its tooltip is shown.
            if (PartyMember.BannedEndTime != 0)
            {
                _rankIcon.Visible = false;
                _raiting.Visible = false;
                _statusIcon.Visible = true;
                _statusIcon.GotoAndStop((int)StatusIconFrames.Banned);
                _statusIcon.TooltipText = TextResources.TooltipPlayerIsLeaverAndCantStartMM;
            }

            // The fade-in plays when the portrait goes from no player to a player, unless it shows
            // the user's own hero; name and level stay hidden until the fade's completion callback
            // shows them.
            if (_user == null && !_isMyHero)
            {
                BtnHeroPortrait.ShowHeroName(false);
                _playerLevel.Visible = false;

                GeneralAnimations.FadeIn(this, 0.2f, x =>
                {
                    BtnHeroPortrait.ShowHeroName(true);
                    _playerLevel.Visible = true;
                });
            }

            // Recorded last, so the check above compares against the previously drawn player, not
            // the current one.
            _user = PartyMember.Player;
        }

        private void ShowTamburPartyMember(PartyMember partyMember, StatusIconFrames frame, string statusTooltip)
        {
            // Used by the tambur and ready-to-play cases: hero image, level, a status frame with
            // its tooltip, and the rating without the rank icon.
            BtnHeroPortrait.SetHeroImage(partyMember.HeroImage);
            _playerLevel.Text = partyMember.HeroLevel.ToString();
            _playerLevel.Visible = true;

            _statusIcon.Visible = true;
            _statusIcon.GotoAndStop((int)frame);

            _statusIcon.TooltipText = statusTooltip;
            ShowRaiting(partyMember.Raiting, partyMember.HeroRankDescription, false);
        }

        private void SetPlayerVisual(Player player)
        {
            BtnHeroPortrait.SetPlayerAvatar(player.AvatarUrl);
            // Unlike the right-click path, this tolerates a null _lord and shows the plain level
            // in that case.
            _playerLevel.Text = _lord != null && _lord.LordConfig.IsTournamentMode ? TextResources.UnknownLevel : player.Level.ToString();
            _playerLevel.Visible = true;
        }

        private void OnKick(object sender, MouseEvent e)
        {
            // The lambda reads _user when the dialog confirms, so it kicks whoever the portrait
            // shows at that moment.
            Action callBack = () => DispatchEvent(new PartyKickEvent(_user));

            // The question is whatever SetKickMessageTextConfirmation set last, and null if it was
            // never called.
            DispatchEvent(new ShowDialogEvent(new YesNoDialogState(_kickQuestion, callBack), WindowManager.WindowPriority.Important));
        }

        public void SetKickMessageTextConfirmation(string kickQuestion)
        {
            _kickQuestion = kickQuestion;
        }

        /// <summary>
        /// Hides every optional element and resets the inner button; callers then show only what
        /// applies.
        /// </summary>
        private void ResetVisual()
        {
            _playerLevel.Visible = false;
            _crown.Visible = false;
            _kickButton.Visible = false;
            _statusIcon.Visible = false;
            _crown.Visible = false;
            _rankIcon.Visible = false;
            _statusIcon.TooltipText = string.Empty;
            _raiting.Visible = false;
            BtnHeroPortrait.ResetVisual();

            // Also sets the name width back to the background-derived width.
            GenderVisible = false;
        }

        public void SetOurHeroData(Hero hero, Gender gender)
        {
            // PartyMember becomes null, so a right click on the user's own hero goes to
            // PortraitClicked.
            ResetVisual();
            PartyMember = null;

            if (hero == null)
            {
                CLI.Warning("HeroPortrait hero == null");
                return;
            }

            // This sets the background-derived width, which the SetInitialHeroNameWidth(true) call
            // below then replaces with the initial width.
            GenderVisible = false;

            _playerLevel.Text = hero.Level.ToString();
            _playerLevel.Visible = true;
            BtnHeroPortrait.SetHeroImage(hero.Avatar);
            BtnHeroPortrait.SetPlayerName(hero.Name, new Color(hero.ForceColor[0], hero.ForceColor[1], hero.ForceColor[2]));
            BtnHeroPortrait.SetInitialHeroNameWidth(true);

            // Heroes with an Empty rank show neither rating nor rank icon.
            if (hero.RankDescription != HeroRankDescription.Empty)
            {
                ShowRaiting(hero.Raiting, hero.RankDescription, true);
            }
        }

        private void ShowRaiting(float raiting, HeroRankDescription rank, bool showRankIcon)
        {
            // SetRank runs first because the rating tooltip is copied from the rank icon's tooltip
            // afterwards.
            _rankIcon.SetRank(rank);
            _raiting.Visible = true;
            _rankIcon.Visible = showRankIcon;
            // The rating is floored before display: 1534.7 shows as 1534, and -0.5 as -1.
            _raiting.SetText(((int)Math.Floor(raiting)).ToString());
            _raiting.TooltipText = _rankIcon.TooltipText;
        }

        /// <summary>
        /// Exposes the protected DispatchEvent through IForceEventDispathcer, so other objects can
        /// dispatch events from this portrait.
        /// </summary>
        public void ForceDispatchEvent<T>(T evt)  where T : Flash.Event
        {
            DispatchEvent(evt);
        }
    }
}

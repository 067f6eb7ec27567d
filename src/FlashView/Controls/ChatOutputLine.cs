/*
 * Shows one chat line: an optional private-message prefix, the bracketed channel and player names,
 * a separator and the message body. Transparent hover backs sit over the channel-name and
 * player-name segments. FillMessage measures each segment by setting it alone as the field text,
 * then writes the full line, and SetBacksPositionAndVisible places the backs from those widths.
 * Hovering fades a back's alpha between 0 and 0.2. Clicking the channel back dispatches the
 * channel id. Clicking the player back either dispatches the player or, on right click, builds a
 * context menu from the friends, ignore, party and lord models. FillMessage must run before any
 * menu or back code reads the current message.
 */
using System.Collections.Generic;
using System.Linq;
using FlashView.Events;
using FlashView.Events.PlayersIvents;
using FlashView.Utils;
using FlashView.ViewEntities;
using FlashView.Windows;
using FlashView.Windows.DialogStates;
using Flash;
using Flash.Controls;
using Flash.Tweens;
using UILocalization;
using ViewModel.Entities;
using ViewModel.Models;

namespace FlashView.Controls
{
    internal class ChatOutputLine : Control
    {
        [Bind("txt")]
        private readonly TextField _txtOutput = new TextField();

        [Bind("chatDummy1")]
        private readonly Control _channelsBack = new Control();

        [Bind("chatDummy2")]
        private readonly Control _playersBack = new Control();

        /// <summary>
        /// Length of the hover fade in seconds; MaxAlpha is the opacity a back reaches while
        /// hovered.
        /// </summary>
        private const float Duration = 0.2f;
        private const float MaxAlpha = 0.2f;

        private Tween<Control> _tweenPlayerBack, _tweenChannelBack;

        private ChatMessage _curChatMessage;
        private float _curChannelBackWidth;
        private float _curPlayerBackWidth;
        /// <summary>
        /// X where the channel back starts: the text field's X, or the point after the
        /// private-message prefix for the user's own messages.
        /// </summary>
        private float _backStartPosition;

        private ChannelUsageType _currentChannelType;
        private readonly List<ContextMenuItem> _contextMenu = new List<ContextMenuItem>();

        /// <summary>
        /// Player id and name copied at click time. The menu actions use these rather than the
        /// current message, which a later FillMessage may replace.
        /// </summary>
        private string _contextMenuPlayerId;
        private string _contextMenuPlayerName;

        private Friend _friend;

        public IgnoredPlayersViewModel IgnoredPlayersViewModel { get; set; }
        public FriendsViewModel FriendsViewModel { get; set; }
        public PartyViewModel PartyViewModel { get; set; }
        public LordViewModel Lord { get; set; }

        protected override void Init()
        {
            base.Init();
            // Both backs start fully transparent and as tall as the text, and the whole line stays
            // hidden until FillMessage.
            _playersBack.Alpha = _channelsBack.Alpha = 0.0f;
            _playersBack.Height = _channelsBack.Height = _txtOutput.Height;
            Visible = false;

            _txtOutput.TextFieldType = TextFieldType.ReadOnly;
            _txtOutput.AutoSize = true;

            _channelsBack.Click += OnChannelClick;


            _playersBack.Click += OnPlayerClick;
            _playersBack.MouseOver += OnPlayerOver;
            _playersBack.MouseOut += OnPlayerOut;

            _channelsBack.MouseOver += OnChannelOver;
            _channelsBack.MouseOut += OnChannelOut;

            // One alpha tween per back, reused by that back's over and out handlers.
            _tweenPlayerBack = new Tween<Control>(_playersBack, container => container.Alpha, Easing.EaseIn, EasingType.Linear);
            _tweenChannelBack = new Tween<Control>(_channelsBack, container => container.Alpha, Easing.EaseIn, EasingType.Linear);

            _tweenPlayerBack.Duration = Duration;
            _tweenChannelBack.Duration = Duration;
        }

        private void SetupContextMenu()
        {
            // The menu is rebuilt from scratch each time. Console channels get no private-message
            // or party entries, and for admins only the private-message entry is added.
            _contextMenu.Clear();
            if (_currentChannelType != ChannelUsageType.Console)
                _contextMenu.Add(new ContextMenuItem(PlayerClick, TextResources.ContextMenuPrivateMessage));

            if (_curChatMessage.IsPlayerAdmin)
                return;

            // Matched by IRC id and cached for CanInviteInParty and OnRemoveFromFriends.
            _friend = FriendsViewModel.FirstOrDefault(player => player.IrcId == _curChatMessage.PlayerId);

            if (_currentChannelType != ChannelUsageType.Console && CanInviteInParty())
                _contextMenu.Add(new ContextMenuItem(AddPlayerInParty, TextResources.ContextMenuAddInGroup));

            // A non-admin always gets exactly one of add or remove friend and one of ignore or
            // unignore, chosen by current membership, and report comes last.
            _contextMenu.Add(_friend == null
                                 ? new ContextMenuItem(OnAddToFriends, TextResources.ContextMenuAddToFriends)
                                 : new ContextMenuItem(OnRemoveFromFriends, TextResources.ContextMenuRemoveFriend, true));

            _contextMenu.Add(IgnoredPlayersViewModel.FirstOrDefault(player => player.IrcId == _curChatMessage.PlayerId) == null
                                 ? new ContextMenuItem(OnIgnoreUser, TextResources.ContextMenuIgnoreUser, true)
                                 : new ContextMenuItem(OnUnIgnoreUser, TextResources.ContextMenuUnIgnoreUser));
            _contextMenu.Add(new ContextMenuItem(ReportPlayer, TextResources.ReportPlayer, true));
        }

        private bool CanInviteInParty()
        {
            // Players already in the party are not offered an invite.
            if (PartyViewModel.FirstOrDefault(player => player.Player.IrcId == _curChatMessage.PlayerId) != null)
                return false;

            // Otherwise non-friends can always be invited. A friend can be invited only in
            // tournament mode or when in the same fraction as the user.
            return _friend == null || Lord.LordConfig.IsTournamentMode || _friend.Fraction == FriendsViewModel.MyFraction;
        }

        private void ReportPlayer()
        {
            long playerId;
            ChatClient.ChatClient.TryFromIrcId(_contextMenuPlayerId, out playerId);

            // Opens the report window and fills it with the numeric id parsed from the stored IRC
            // id and with the stored name.
            DispatchEvent(new WindowEvent<ReportWindow>(
                              WindowActionType.Open,
                              w =>
                              {
                                  w.Prepare(playerId, _contextMenuPlayerName);
                              }));
        }

        private void AddPlayerInParty()
        {
            DispatchEvent(new InviteToPartyEvent(_contextMenuPlayerId));
        }

        private void OnIgnoreUser()
        {
            DispatchEvent(new IgnorePlayerByIrcIdEvent(_contextMenuPlayerId, _contextMenuPlayerName));
        }

        private void OnUnIgnoreUser()
        {
            // The ignore entry is looked up again at click time, and nothing is dispatched if the
            // player is no longer ignored.
            var ignoredPlayer = IgnoredPlayersViewModel.FirstOrDefault(player => player.IrcId == _contextMenuPlayerId);
            if (ignoredPlayer != null)
                DispatchEvent(new RemoveIgnorEvent(ignoredPlayer));
        }

        private void OnAddToFriends()
        {
            // The friendship request is sent by name, with the guild part removed by
            // UserValidation.
            DispatchEvent(new RequestFriendshipEvent(UserValidation.GetNameWithoutGuild(_contextMenuPlayerName)));
        }

        private void OnRemoveFromFriends()
        {
            // Asks for confirmation first. The Yes action reads _friend when it runs, so it
            // removes whichever friend the menu resolved last.
            DispatchEvent(new ShowDialogEvent(new YesNoDialogState(
                                                  string.Format(TextResources.RemoveFriendDialog, _friend.ShortNickName),
                                                  () => DispatchEvent(new RemoveFriendEvent(_friend))),
                                              WindowManager.WindowPriority.Important));
        }

        private void OnChannelOut(object sender, MouseEvent e)
        {
            // Stopping and restarting from the current alpha lets a fade reverse midway. For
            // example, mouse-out at alpha 0.12 fades from 0.12 to 0 instead of finishing the rise
            // to 0.2 first.
            _tweenChannelBack.Stop();
            _tweenChannelBack.Begin = _channelsBack.Alpha;
            _tweenChannelBack.End = 0.0f;
            _tweenChannelBack.Start();
        }

        private void OnChannelOver(object sender, MouseEvent e)
        {
            _tweenChannelBack.Stop();
            _tweenChannelBack.Begin = _channelsBack.Alpha;
            _tweenChannelBack.End = MaxAlpha;
            _tweenChannelBack.Start();
        }

        private void OnPlayerOut(object sender, MouseEvent e)
        {
            // Same fade as the channel back, applied to the player back.
            _tweenPlayerBack.Stop();
            _tweenPlayerBack.Begin = _playersBack.Alpha;
            _tweenPlayerBack.End = 0.0f;
            _tweenPlayerBack.Start();
        }

        private void OnPlayerOver(object sender, MouseEvent e)
        {
            _tweenPlayerBack.Stop();
            _tweenPlayerBack.Begin = _playersBack.Alpha;
            _tweenPlayerBack.End = MaxAlpha;
            _tweenPlayerBack.Start();
        }

        private void OnPlayerClick(object sender, MouseEvent mouseEvent)
        {
            // Right-clicking one's own name does nothing, but a left click still dispatches the
            // player. Admin names ignore all clicks.
            if (_curChatMessage.PlayerId == Lord.UserIrcId && mouseEvent.Button == MouseButton.Right)
                return;
            if (_curChatMessage.IsPlayerAdmin)
                return;

            _contextMenuPlayerId = _curChatMessage.PlayerId;
            _contextMenuPlayerName = _curChatMessage.PlayerName;

            // A right click opens the menu; any other button goes straight to the private-message
            // action.
            if (mouseEvent.Button == MouseButton.Right)
            {
                SetupContextMenu();
                DispatchEvent(new ContextMenuEvent(_contextMenu));
            }
            else
                PlayerClick();
        }

        private void PlayerClick()
        {
            DispatchEvent(new ChatOutputPlayerBackEvent(_contextMenuPlayerId, _contextMenuPlayerName));
        }

        private void OnChannelClick(object sender, MouseEvent e)
        {
            // Dispatches only the channel id of the message on this line.
            DispatchEvent(new ChatOutputChannelBackEvent(_curChatMessage.ChannelDescription.ChannelID));
        }

        public void MaxTextWidth(int value)
        {
            // The backs are placed again and the bounds refreshed after the width change.
            _txtOutput.AutoSizeMaxWidth = value;
            SetBacksPositionAndVisible();
        }

        public void FillMessage(ChatMessage chatMessage)
        {
            _curChatMessage = chatMessage;
            Visible = true;

            // OverrideColor wins over the channel colour. Both are read as RGB from indices 0 to
            // 2, giving an opaque colour.
            _txtOutput.TextColor = chatMessage.OverrideColor == null ?
                new UnityEngine.Color(chatMessage.ChannelDescription.ChannelColor[0], chatMessage.ChannelDescription.ChannelColor[1], chatMessage.ChannelDescription.ChannelColor[2]) :
                new UnityEngine.Color(chatMessage.OverrideColor[0], chatMessage.OverrideColor[1], chatMessage.OverrideColor[2]);

            // Empty when the name is hidden or missing, so its width measures as 0 and its back is
            // hidden.
            var channelName = chatMessage.ChannelDescription.ShowChannelName && !string.IsNullOrEmpty(chatMessage.ChannelDescription.ChannelName) ?
                "[" + chatMessage.ChannelDescription.ChannelName + "]" : string.Empty;
            var playerName = chatMessage.ChannelDescription.ShowPlayerName && !string.IsNullOrEmpty(chatMessage.PlayerName) ? "[" + chatMessage.PlayerName + "]" : string.Empty;

            _backStartPosition = _txtOutput.X;

            // For the user's own messages, the prefix width shifts the backs right. For example,
            // field X 5 and prefix width 40 put the channel back at 45.
            if (chatMessage.IsMyMessage)
            {
                _txtOutput.Text = TextResources.ChatControlMyPrivateMessage;
                _txtOutput.UpdateLocalBounds();
                _backStartPosition = _txtOutput.X + _txtOutput.TextFieldViewData.Width;
            }

            // Each segment is set alone and the bounds are updated, so TextFieldViewData reports
            // that segment's width. The real text is set afterwards.
            _txtOutput.Text = channelName;
            _txtOutput.UpdateLocalBounds();
            _curChannelBackWidth = _txtOutput.TextFieldViewData.Width;

            _txtOutput.Text = playerName;
            _txtOutput.UpdateLocalBounds();
            _curPlayerBackWidth = _txtOutput.TextFieldViewData.Width;

            string separator;
            // A separator is added only when at least one bracket part is shown, so a bare message
            // has no leading colon.
            if (string.IsNullOrEmpty(playerName) && string.IsNullOrEmpty(channelName))
                separator = string.Empty;
            else
                separator = ": ";

            _txtOutput.Text = chatMessage.IsMyMessage
                                  ? TextResources.ChatControlMyPrivateMessage + channelName + playerName + separator +chatMessage.Message
                                  : (channelName + playerName + separator + chatMessage.Message);

            SetBacksPositionAndVisible();
            UpdateLocalBounds();
        }

        private void SetBacksPositionAndVisible()
        {
            if (_curChatMessage.ChannelDescription == null)
                return;

            // A back shows only when its name is enabled and measured non-zero. A zero width
            // leaves the back's previous width untouched.
            _channelsBack.Visible = _curChatMessage.ChannelDescription.ShowChannelName && _curChannelBackWidth != 0;
            _playersBack.Visible = _curChatMessage.ChannelDescription.ShowPlayerName && _curPlayerBackWidth != 0;
            _channelsBack.X = _backStartPosition;
            if (_curChannelBackWidth != 0) _channelsBack.Width = _curChannelBackWidth;
            if (_curPlayerBackWidth != 0) _playersBack.Width = _curPlayerBackWidth;
            // The player back follows the channel back: start 45 plus a channel width of 60 gives
            // 105. With no channel name it sits at the start.
            _playersBack.X = _curChannelBackWidth + _backStartPosition;

            UpdateLocalBounds();
        }

        public void SetChannelType(ChannelUsageType currentChannelType)
        {
            // The menu is rebuilt for the new channel type. It reads the current message, so
            // FillMessage must have run first.
            _currentChannelType = currentChannelType;
            SetupContextMenu();
        }
    }
}

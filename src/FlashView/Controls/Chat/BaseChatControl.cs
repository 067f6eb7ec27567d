/*
 * Chat panel that keeps per-channel message lists and a channel registry. It shows a window of
 * _numOfLines messages starting at CurrentFloatPosition, and turns Enter in the input field into a
 * ChatInputEvent for the current channel. Lists hold the newest message at index 0, so raising
 * CurrentFloatPosition scrolls back to older messages. In SingleOutput mode every channel shares
 * one list, which is the list AddMessage fills here. The input becomes writable once a channel is
 * selected, and the up and down keys walk through the player's own sent messages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Flash;
using Flash.Controls;
using FlashView.Events;
using FlashView.Utils;
using FlashView.ViewEntities;
using UILocalization;
using UnityEngine;
using ViewModel.Entities;
using ViewModel.Models;

namespace FlashView.Controls.Chat
{
    internal class BaseChatControl : Flash.Controls.Control
    {
        public enum ChatType
        {
            SingleOutput,
            Switchable
        }

        #region Fields

        [Bind("up_btn")]
        private readonly Flash.Controls.Button _btnUp = new Flash.Controls.Button();
        [Bind("down_btn")]
        private readonly Flash.Controls.Button _btnDown = new Flash.Controls.Button();
        [Bind("container")]
        protected readonly ChatOutputContainer OutputContainer;
        [Bind("input")]
        protected readonly InputTextControl TxtInput = new InputTextControl();
        
        protected readonly Dictionary<int, List<ChatMessage>> Messages = new Dictionary<int, List<ChatMessage>>();
        protected readonly Dictionary<int, ChannelDescription> Channels = new Dictionary<int, ChannelDescription>();

        protected int CurChannel = -100500;
        protected string UserId;
        
        /// <summary>
        /// History of sent messages, oldest first; _curMyMessagePosition counts back from the
        /// newest, and -1 means the field is not showing history.
        /// </summary>
        private readonly List<string> _myMessagesSended = new List<string>();
        private int _curMyMessagePosition = -1;

        private int _numOfLines = 6;

        /// <summary>
        /// Index of the first shown message in the current list; 0 shows the newest.
        /// </summary>
        protected int CurrentFloatPosition;

        private int _defaultChannel;

        private readonly Dictionary<int, ChannelUsageType> _channelDescriptionTypes = new Dictionary<int, ChannelUsageType>();

        private readonly List<ChatMessage> _singleOutputMessages = new List<ChatMessage>();        

        private float _initialOutputHeight;

        protected ChatType Type;

        protected readonly IgnoredPlayersViewModel IgnoredPlayersViewModel;

        private string _currentUserName;
        #endregion

        #region Ctor

        public BaseChatControl(LordViewModel lord, FriendsViewModel friends, IgnoredPlayersViewModel ignoredPlayersViewModel, PartyViewModel partyViewModel)
        {
            OutputContainer = new ChatOutputContainer(ignoredPlayersViewModel, friends, partyViewModel, lord);
            IgnoredPlayersViewModel = ignoredPlayersViewModel;
            // Keeps UserId and the displayed own name current when the lord's identity changes.
            lord.IdentityUpdated += () => UserParams(lord.UserId, lord.UserName);
            UserParams(lord.UserId, lord.UserName);
        }

        #endregion

        protected override void Init()
        {
            base.Init();
            // Captured before SetOutputHeight, which divides by it to turn a mask height into a
            // line count.
            _initialOutputHeight = OutputContainer.Height;
            TxtInput.CanWriteIntoTextField = false;
            _btnUp.Click += (s, e) => ScrollOutputTextUp();
            _btnDown.Click += (s, e) => ScrollOutputTextDown();
            TxtInput.UpKeyPressed += ScrollInputMessageUp;
            TxtInput.DownKeyPressed += ScrollInputMessageDown;
            SetOutputHeight(OutputContainer.Mask.Height);
            TxtInput.EnterPress += OnInputEnterPress;
            TxtInput.TextFieldType = TextFieldType.Input;
            TxtInput.MultiLine = false;
            TxtInput.CarriageColor = Color.white;
            TxtInput.Text = string.Empty;
            TxtInput.RestrictedSymbols = TextResources.RestrictedChatSymbols;
            OutputContainer.SetMaxTextWidth(OutputContainer.Mask.Width);
        }

        protected void SetOutputHeight(float height)
        {
            OutputContainer.Mask.Height = height;
            // Example: an initial height of 20 and a mask height of 130 give 6.5, which Math.Round
            // rounds to even, so 6 lines.
            _numOfLines = (int) Math.Round(height / _initialOutputHeight);
            OutputContainer.ResizeOutputFields(_numOfLines);
            UpdateMessages();
        }

        private void ScrollOutputTextUp()
        {
            var messages = GetMessages();
            if (messages == null)
                return;
            // Scrolling stops at the oldest message, or once the window already reaches it.
            // Example: 10 messages, 6 lines and position 4 give 4 + 6 >= 10, so the position stays
            // at 4, the highest reachable.
            if (messages.Count <= _numOfLines && OutputContainer.Height <= OutputContainer.Mask.Height || messages.Count - 1 == CurrentFloatPosition)
                return;
            if (messages.Count > _numOfLines && CurrentFloatPosition + _numOfLines >= messages.Count)
                return;
            CurrentFloatPosition++;
            UpdateMessages();
        }

        protected override void OnMouseWheel(Flash.MouseEvent args)
        {
            base.OnMouseWheel(args);
            if (args.Delta > 0)
                ScrollOutputTextDown();
            if (args.Delta < 0)
                ScrollOutputTextUp();
        }

        private void ScrollOutputTextDown()
        {
            if (CurrentFloatPosition == 0)
                return;
            CurrentFloatPosition--;
            UpdateMessages();
        }

        protected void UpdateMessages()
        {
            var messages = GetMessages();
            if (messages == null)
                return;
            // Takes up to _numOfLines messages from CurrentFloatPosition and fewer near the end.
            // Example: 10 messages at position 5 give 5 + 6 > 10, so 5 messages, indexes 5 to 9.
            var filteredMessages = messages.GetRange(CurrentFloatPosition, CurrentFloatPosition + _numOfLines > messages.Count ? messages.Count - CurrentFloatPosition : _numOfLines);
            OutputContainer.FillMessages(filteredMessages);
        }

        private List<ChatMessage> GetMessages()
        {
            if (Type == ChatType.SingleOutput)
                return _singleOutputMessages;
            // Null for an unknown channel, which makes scrolling and refreshing do nothing.
            return Messages.ContainsKey(CurChannel) ? Messages[CurChannel] : null;
        }

        public virtual void AddChannel(ChannelDescription channelDescription, ChannelUsageType usageType)
        {
            // Duplicate IDs are ignored. An existing message list is reused, so messages kept by
            // RemoveChannel return when the channel is added again.
            if (Channels.ContainsKey(channelDescription.ChannelID))
                return;
            _channelDescriptionTypes.Add(channelDescription.ChannelID, usageType);
            Channels.Add(channelDescription.ChannelID, channelDescription);
            if (!Messages.ContainsKey(channelDescription.ChannelID))
                Messages.Add(channelDescription.ChannelID, new List<ChatMessage>());
            // Writable channels become current as soon as they are added.
            if (channelDescription.PlayerCanWriteInTo)
                SelectChannel(channelDescription.ChannelID);
        }

        public virtual bool SelectChannel(int channelId)
        {
            if (!Channels.ContainsKey(channelId))
                return false;
            // Returns false with no side effects when the channel is unknown or already current;
            // otherwise the scroll resets to the newest message.
            if (CurChannel == channelId)
                return false;
            CurChannel = channelId;
            OutputContainer.SetCurrentChannelType(_channelDescriptionTypes[channelId]);
            CurrentFloatPosition = 0;
            TxtInput.CanWriteIntoTextField = true;
            UpdateMessages();
            UpdateLocalBounds();
            return true;
        }

        public void SetDefaultChatChannel(int channelId)
        {
            _defaultChannel = channelId;
            SelectChannel(channelId);
        }

        public virtual void RemoveChannel(int channelId)
        {
            if (!Channels.ContainsKey(channelId))
                return;
            // Messages survive removal unless the description asks to clear them.
            if (Channels[channelId].ClearMessagesOnRemove)
                Messages.Remove(channelId);
            _channelDescriptionTypes.Remove(channelId);
            Channels.Remove(channelId);
            // Falls back to the default channel; this does nothing if that channel is already
            // current or no longer registered.
            SelectChannel(_defaultChannel);
            if (Channels.Count == 0)
                TxtInput.CanWriteIntoTextField = false;
        }

        private void ScrollInputMessageUp()
        {
            // Example: with three sent messages and position -1, Up moves to 0 and shows index 2,
            // the newest; further presses stop at position 2, index 0.
            if (_curMyMessagePosition == _myMessagesSended.Count - 1 || _myMessagesSended.Count == 0)
                return;
            _curMyMessagePosition++;
            TxtInput.Text = _myMessagesSended[_myMessagesSended.Count - 1 - _curMyMessagePosition];
        }

        private void ScrollInputMessageDown()
        {
            if (_curMyMessagePosition == -1 || _myMessagesSended.Count == 0)
                return;
            _curMyMessagePosition--;
            // Stepping below the newest entry returns to -1 and clears the field.
            TxtInput.Text = _curMyMessagePosition == -1 ? string.Empty : _myMessagesSended[_myMessagesSended.Count - 1 - _curMyMessagePosition];
        }

        protected virtual void OnInputEnterPress()
        {
            // Whitespace-only input is discarded; otherwise the trimmed text goes into history
            // while the event carries the field text as typed.
            var newMessage = TxtInput.Text.Trim();
            if (!string.IsNullOrEmpty(newMessage))
                AddSendedMessage(newMessage);
            else
            {
                TxtInput.Text = string.Empty;
                return;
            }
            DispatchEvent(new ChatInputEvent(CurChannel, TxtInput.Text));
            TxtInput.Text = string.Empty;
        }

        protected void AddSendedMessage(string message)
        {
            _myMessagesSended.Add(message);
            _curMyMessagePosition = -1;
        }

        public virtual bool AddMessage(int channelId, string playerId, string playerName, string message, bool usePartyChat)
        {
            if (!IsValidMessage(channelId, playerId))
                return false;
            var newMessage = new ChatMessage
            {
                ChannelDescription = Channels[channelId],
                PlayerId = playerId,
                PlayerName = playerId == UserId ? _currentUserName : playerName,
                Message = message,
                IsPlayerAdmin = false
            };
            // Newest first, matching the window logic that treats index 0 as the latest message.
            _singleOutputMessages.Insert(0, newMessage);
            return SetNewFloatPosition(channelId);
        }

        protected bool IsValidMessage(int channelId, string playerId)
        {
            if (!Channels.ContainsKey(channelId))
                return false;
            // Messages from players on the ignore list, matched by IRC id, are rejected.
            if (IgnoredPlayersViewModel.FirstOrDefault(player => player.IrcId == playerId) != null)
                return false;
            return true;
        }

        protected bool SetNewFloatPosition(int channelId)
        {
            // When scrolled back, the position moves up by one so the view stays on the same
            // messages after the insert at index 0; at position 0 the window refreshes to show the
            // new message. Returns whether the channel blinks on new messages.
            if (CurrentFloatPosition != 0)
            {
                CurrentFloatPosition++;
                return Channels.ContainsKey(channelId) ? Channels[channelId].BlinkOnMessage : false;
            }

            UpdateMessages();
            return Channels.ContainsKey(channelId) ? Channels[channelId].BlinkOnMessage : false;
        }

        public void ClearChat() 
        {
            OutputContainer.HideChatLines();
            foreach (var messages in Messages.Values)
            {
                messages.Clear();
            }
            _singleOutputMessages.Clear();
            TxtInput.Text = string.Empty;
            CurrentFloatPosition = 0;
        }

        protected virtual void UserParams(long userId, string userName)
        {
            UserId = ToIrcId(userId);
            _currentUserName = userName;
        }

        protected static string ToIrcId(long userId)
        {
            // Example: user 42 becomes "U42", the form compared with sender ids in AddMessage and
            // with ignored players' IrcId.
            return "U" + userId;
        }
    }
}

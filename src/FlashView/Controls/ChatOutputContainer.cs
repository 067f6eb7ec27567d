/*
 * Keeps a growing pool of message lines cloned from a hidden template line and stacks filled lines
 * upward from the template's bottom edge. Each clone receives the view models and the current
 * channel type. FillMessages expects no more messages than ResizeOutputFields has created lines
 * for.
 */
namespace FlashView.Controls
{
    using System.Collections.Generic;
    using ViewEntities;
    using Flash;
    using Flash.Controls;
    using ViewModel.Entities;
    using ViewModel.Models;

    class ChatOutputContainer : Control
    {
        [Bind("chatOutput")]
        private readonly ChatOutputLine _txtOutput = new ChatOutputLine();
        private readonly List<ChatOutputLine> _chatOutputLines = new List<ChatOutputLine>();
        private float _newLineYPos;
        private readonly IgnoredPlayersViewModel _ignoredPlayersViewModel;
        private readonly FriendsViewModel _friendsViewModel;
        private ChannelUsageType _currentChannelType;
        private readonly PartyViewModel _partyViewModel;
        private readonly LordViewModel _lord;

        public ChatOutputContainer(IgnoredPlayersViewModel ignoredPlayersViewModel, FriendsViewModel friendsViewModel, PartyViewModel partyViewModel, LordViewModel lord)
        {
            _ignoredPlayersViewModel = ignoredPlayersViewModel;
            _friendsViewModel = friendsViewModel;
            _partyViewModel = partyViewModel;
            _lord = lord;
        }

        protected override void Init()
        {
            base.Init();
            _newLineYPos = _txtOutput.Y;
            _txtOutput.Visible = false;
        }

        /// <summary>
        /// Only grows the pool. Asking for fewer lines than exist keeps them all, and each new line
        /// starts one template height below the last.
        /// </summary>
        public void ResizeOutputFields(int numOfLines)
        {
            var curSize = _chatOutputLines.Count;
            for (int i = 0; i < numOfLines - curSize; ++i)
            {
                var line = Instantiate(_txtOutput);
                line.IgnoredPlayersViewModel = _ignoredPlayersViewModel;
                line.FriendsViewModel = _friendsViewModel;
                line.PartyViewModel = _partyViewModel;
                line.Lord = _lord;
                line.SetChannelType(_currentChannelType);
                line.Y = _newLineYPos;
                _newLineYPos -= _txtOutput.Height;
                _chatOutputLines.Add(line);
            }
        }

        public void SetMaxTextWidth(float value)
        {
            foreach (var line in _chatOutputLines)
            {
                line.MaxTextWidth((int)value);
            }
        }

        /// <summary>
        /// Hides every line, then fills one per message. The first message sits lowest, and each
        /// following line is placed directly above the previous one using its own height, so lines
        /// of different heights stack without gaps.
        /// </summary>
        public void FillMessages(List<ChatMessage> fillMessageList)
        {
            var newYPos = _txtOutput.Y + _txtOutput.Height;
            HideChatLines();
            for (int lineNumber = 0; lineNumber < fillMessageList.Count; lineNumber++)
            {
                _chatOutputLines[lineNumber].FillMessage(fillMessageList[lineNumber]);
                _chatOutputLines[lineNumber].Y = newYPos - _chatOutputLines[lineNumber].Height;
                newYPos = _chatOutputLines[lineNumber].Y;
            }
            UpdateLocalBounds();
        }

        public void HideChatLines()
        {
            foreach (var chatLine in _chatOutputLines)
            {
                chatLine.Visible = false;
            }
        }

        /// <summary>
        /// Stored so that lines created later by ResizeOutputFields start with the same channel
        /// type.
        /// </summary>
        public void SetCurrentChannelType(ChannelUsageType channelDescriptionType)
        {
            _currentChannelType = channelDescriptionType;
            foreach (var chatLine in _chatOutputLines)
            {
                chatLine.SetChannelType(channelDescriptionType);
            }
        }
    }
}

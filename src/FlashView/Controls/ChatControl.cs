/*
 * Runs a switchable chat panel that routes typed text and incoming messages between channels and
 * enforces per-channel mute timers. Incoming chat, friend and ignore-list changes fill a map from
 * IRC ids to every nick seen for that id; private messages and the recipient box use that map.
 * Channel ids, shortcut names and colours come in through AddChannel and must be set before
 * messages for those channels arrive. Time ticks and every render call UpdateMute, which decides
 * whether the input accepts text. SetWidth and SetHeight lay out the decor, output mask, input
 * field and tabs relative to the geometry that Init records.
 */
namespace FlashView.Controls
{
    #region

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.RegularExpressions;
    using Chat;
    using Events;
    using Flash;
    using Flash.Controls;
    using ViewModel.Models;
    using ViewModel.Utils;
    using UILocalization;
    using Utils;
    using ViewEntities;

    #endregion

    internal class ChatControl : BaseChatControl
    {
        /// <summary>
        /// Raised by SetHeight with the new background height after every resize, so owners can
        /// move things that depend on the panel's height.
        /// </summary>
        public event Action<float> HeightChanged;

        #region Fields

        [Bind("end_btn")]
        private readonly Button _btnDownToEnd = new Button();
        [Bind("inputComboox_pnl")]
        private readonly InputCombobox _inputComboBox = new InputCombobox();
        [Bind("comboox_pnl")]
        private readonly ComboBox<int> _comboBox = new ComboBox<int>();
        [Bind("bottom")]
        private readonly Control _bottomDecor = new Control();
        [Bind("up")]
        private readonly Control _upDecor = new Control();
        [Bind("back")]
        private readonly Control _back = new Control();
        [Bind("left")]
        private readonly Control _leftDecor = new Control();
        [Bind("right")]
        private readonly Control _rightDecor = new Control();
        [Bind("restrict")]
        private readonly RestrictedMessage _restrictToWrite = new RestrictedMessage();
        [Bind("resizeButtonUp_btn")]
        private readonly Button _resizeUpBtn = new Button();
        [Bind("resizeButtonDown_btn")]
        private readonly Button _resizeDownBtn = new Button();
        [Bind("scaleControl")]
        private readonly MovieClip _scaleMarker = new MovieClip();

        /// <summary>
        /// Maps a shortcut name such as "g" in "/g text" to the channel id it switches to. The
        /// first channel to claim a name keeps it.
        /// </summary>
        private readonly Dictionary<string, int> _shortCuts = new Dictionary<string, int>();
        /// <summary>
        /// Maps an IRC id to every nick seen for it, oldest first. The last entry is the nick shown
        /// on new messages.
        /// </summary>
        private readonly Dictionary<string, List<string>> _knownPlayers = new Dictionary<string, List<string>>();

        private readonly List<string> _adminNicks = new List<string>();
        private readonly List<ChatBarTab> _containerTabs = new List<ChatBarTab>();
        /// <summary>
        /// Seconds left before the user may post again in each channel. Each tick lowers them,
        /// stopping at 0.
        /// </summary>
        private readonly Dictionary<int, int> _muteTimes = new Dictionary<int, int>();
        /// <summary>
        /// Admin mutes per channel in seconds. A value of -1 is a permanent ban that ticks never
        /// lower.
        /// </summary>
        private readonly Dictionary<int, int> _adminMuteTimes = new Dictionary<int, int>();
        /// <summary>
        /// Matches bracketed tags such as "[ABC]" so that admin lookup compares the bare nick.
        /// </summary>
        private const string CLAN_REGEX = @"(\[.*?\])";

        /// <summary>
        /// The fields below hold the geometry captured in Init. SetHeight and SetWidth compute new
        /// positions as offsets from these values.
        /// </summary>
        private float _startTextPosition;
        private float _startInputPositionNearCombo;
        private int _globalChannel;
        public int SystemChannel;
        public int PartyChannel;
        private int _privateChannel;
        private readonly FriendsViewModel _friendsViewModel;
        private string _userName;
        private float[] _adminMessageColor;
        private float _initialHeight;
        private float _initialYPos;
        private float _initialMaskHeight;
        private float _initialMaskOffset;
        private float _initialVerDecorHeight;
        private float _initialVerDecorOffset;
        private float _bottomDecorOffset;

        private float[] _systemColor;

        #endregion

        #region Methods

        public ChatControl(FriendsViewModel friends, LordViewModel lord, IgnoredPlayersViewModel ignoredPlayersViewModel, PartyViewModel partyViewModel) : base(lord, friends, ignoredPlayersViewModel, partyViewModel)
        {
            _friendsViewModel = friends;

            _friendsViewModel.CollectionChanged += OnFriendsListChanged;

            ignoredPlayersViewModel.ListChanged += OnIgnoreListChanged;

            lord.TimeChanged += OnTimeTicked;

            Type = ChatType.Switchable;

            _btnDownToEnd.Click += ScrollOutputTextToEnd;
            _resizeUpBtn.Click += ResizeUp;
            _resizeDownBtn.Click += ResizeDown;
        }

        /// <summary>
        /// Counts every timer down by one per tick, so a value of 3 becomes 2 and a value of 1
        /// becomes 0. Timers never go negative, and admin entries of -1 are left as they are.
        /// UpdateMute then refreshes the restriction banner and the input state.
        /// </summary>
        private void OnTimeTicked(int time)
        {
            var keys = new List<int>(_muteTimes.Keys);
            foreach (var key in keys)
            {
                _muteTimes[key] = _muteTimes[key] > 1 ? _muteTimes[key] - 1 : 0;
            }

            var adminKeys = new List<int>(_adminMuteTimes.Keys);
            foreach (var adminKey in adminKeys.Where(adminKey => _adminMuteTimes[adminKey] != -1))
            {
                _adminMuteTimes[adminKey] = _adminMuteTimes[adminKey] > 1 ? _adminMuteTimes[adminKey] - 1 : 0;
            }

            UpdateMute();
        }

        /// <summary>
        /// Snapshots the starting layout before anything is resized, because SetHeight and SetWidth
        /// work from these values. Calling them before Init would compute from zeros.
        /// </summary>
        protected override void Init()
        {
            base.Init();

            _startTextPosition = OutputContainer.X;

            _initialHeight = _back.Height;
            _initialMaskHeight = OutputContainer.Mask.Height;
            // Offsets are stored relative to the background's Y because SetHeight moves the
            // background and then places the mask and decor at the same distance from it.
            _initialMaskOffset = OutputContainer.Mask.Y - _back.Y;
            _initialVerDecorHeight = _leftDecor.Height;
            _initialVerDecorOffset = _leftDecor.Y - _back.Y;

            _scaleMarker.Visible = false;
            _initialYPos = _back.Y;

            _rightDecor.Visible = true;
            _leftDecor.Visible = true;


            AddEventListener<ChatOutputChannelBackEvent>(e => SelectChannel(e.ID));

            AddEventListener<ChatOutputPlayerBackEvent>(OnPlayerOutputTextClick);

            TxtInput.TabPress += OnInputTabPress;
            TxtInput.TextInput += OnInput;
            TxtInput.TextInputKeyDown += OnInputKeyDown;

            _inputComboBox.X = _comboBox.X;
            // The gap between the recipient box and the input field is stored so that
            // SetInputTextPosition can rebuild either layout: the input after the box in the
            // private channel, or at the box's position elsewhere.
            _startInputPositionNearCombo = TxtInput.X - _inputComboBox.Width;
            TxtInput.X = _inputComboBox.X + _inputComboBox.Width + _startInputPositionNearCombo;

            _comboBox.Visible = false;
            _inputComboBox.Visible = false;

            _inputComboBox.TabPressed += SetFocusOnInput;

            _bottomDecorOffset = _bottomDecor.X;

            // The panel starts at its small height, so only the enlarge button is shown.
            _resizeDownBtn.Visible = false;

            _resizeUpBtn.TooltipText = TextResources.Chat_ResizeUp;
            _resizeDownBtn.TooltipText = TextResources.Chat_ResizeDown;

            Render += OnRender;

            Click += (s, e) => SetFocusOnInput();
        }

        /// <summary>
        /// Switches to any channel whose hot key matches the key just pressed. If several channels
        /// match, the last one visited ends up selected.
        /// </summary>
        private void OnInputKeyDown()
        {
            foreach (var channel in Channels)
            {
                if (channel.Value.HotKey == (int)TxtInput.CurrentKeyCode)
                {
                    SelectChannel(channel.Key);
                }
            }
        }

        /// <summary>
        /// Ignored players are remembered so their ids can be found by nick, but they are not
        /// offered in autocomplete.
        /// </summary>
        private void OnIgnoreListChanged(object sender, NotifiesListChangedArgs<ViewModel.Entities.IgnoredPlayer> evt)
        {
            foreach (var friend in evt.Items)
            {
                AddKnownPlayer(friend.UserId, friend.Nick, false);
            }
        }

        /// <summary>
        /// Only additions and removals trigger a refresh. The whole friends list is walked again,
        /// not just the changed item, and each friend's PlayerUpdated is hooked so later nick
        /// changes are recorded.
        /// </summary>
        private void OnFriendsListChanged(object sender, OrderedCollectionChangedArgs<ViewModel.Entities.Friend> args)
        {
            if (args.ChangedType != OrderedCollectionChangedType.Added && args.ChangedType != OrderedCollectionChangedType.RemovedAt)
            {
                return;
            }
            
            foreach (var friend in _friendsViewModel)
            {
                AddKnownPlayer(friend.UserId, friend.NickName, true);
                friend.PlayerUpdated += OnFriendUpdated;
            }
        }

        /// <summary>
        /// Records nickName under the IRC form of userId. An empty nick is ignored. Only the first
        /// nick recorded for an id can enter autocomplete, and only when addToAutoComplete is set.
        /// Later nicks are appended to the list without duplicates, and the newest one is used when
        /// messages are displayed.
        /// </summary>
        private void AddKnownPlayer(long userId, string nickName, bool addToAutoComplete)
        {
            var ircId = ToIrcId(userId);
            if (!string.IsNullOrEmpty(nickName))
            {
                if (!_knownPlayers.ContainsKey(ircId))
                {
                    _knownPlayers.Add(ircId, new List<string> { nickName });

                    if (addToAutoComplete)
                    {
                        _inputComboBox.AddAutoCompleteElement(ircId, nickName);
                    }
                }
                else if (!_knownPlayers[ircId].Contains(nickName))
                {
                    _knownPlayers[ircId].Add(nickName);
                }
            }
        }

        private void OnFriendUpdated(ViewModel.Entities.Player friend)
        {
            AddKnownPlayer(friend.UserId, friend.NickName, true);
        }

        /// <summary>
        /// In the private channel with no recipient entered, focus goes to the recipient box first.
        /// Otherwise it goes to the message field.
        /// </summary>
        public void SetFocusOnInput()
        {
            if (CurChannel == _privateChannel && string.IsNullOrEmpty(_inputComboBox.CurrentText))
            {
                _inputComboBox.SetFocusOnTextFieldAndClean();
            }
            else
            {
                Stage.Focus = TxtInput;
            }
        }

        /// <summary>
        /// Runs only if the base class accepts the channel. It then syncs the tab check states and
        /// the writability of the input, shows the recipient box only for the private channel, and
        /// re-lays out the input field.
        /// </summary>
        public override bool SelectChannel(int channelId)
        {
            if (!base.SelectChannel(channelId))
            {
                return false;
            }

            foreach (var containerTab in _containerTabs)
            {
                containerTab.Checked = containerTab.Type == channelId;
                containerTab.Click += (s, e) => SetFocusOnInput();
            }

            _inputComboBox.Enabled = Channels[channelId].PlayerCanWriteInTo;
            // The field stays visible while muted but refuses text. This uses the same test as
            // UpdateMute, which re-evaluates it on every render.
            TxtInput.CanWriteIntoTextField = Channels[channelId].PlayerCanWriteInTo && !IsOnCooldown();
            TxtInput.Visible = Channels[channelId].PlayerCanWriteInTo;

            _inputComboBox.Visible = CurChannel == _privateChannel;

            OnChannelChange(channelId);

            SetInputTextPosition();

            return true;
        }

        /// <summary>
        /// Skips channels the player cannot write to. Otherwise the input text takes the channel
        /// colour from the first three entries (r, g, b) of ChannelColor. While muted, the
        /// half-typed text is cleared and focus is dropped instead of being restored.
        /// </summary>
        private void OnChannelChange(int channelId)
        {
            if (!Channels[channelId].PlayerCanWriteInTo)
            {
                return;
            }

            if (Channels[CurChannel].ChannelColor != null)
            {
                TxtInput.TextColor = new UnityEngine.Color(Channels[CurChannel].ChannelColor[0],
                    Channels[CurChannel].ChannelColor[1], 
                    Channels[CurChannel].ChannelColor[2]
                );
            }

            if (IsOnCooldown())
            {
                TxtInput.Text = string.Empty;
                Stage.Focus = null;
                return;
            }

            SetFocusOnInput();
        }

        /// <summary>
        /// Private channel: input X = box X + box width + gap. Other channels: box X + gap. The
        /// width runs from there to the bottom decor's width, and the mask follows with a 2-unit
        /// lead on the left.
        /// </summary>
        private void SetInputTextPosition()
        {
            TxtInput.X = CurChannel == _privateChannel ? _inputComboBox.X + _inputComboBox.Width + _startInputPositionNearCombo : _inputComboBox.X + _startInputPositionNearCombo;
            TxtInput.Width = _bottomDecor.Width - TxtInput.X;

            if (TxtInput.Mask != null)
            {
                TxtInput.Mask.Width = TxtInput.Width;
                TxtInput.Mask.X = TxtInput.X - 2;
            }
        }

        private void OnInputTabPress()
        {
            if (CurChannel == _privateChannel)
            {
                _inputComboBox.SetFocusOnTextField();
            }
        }

        /// <summary>
        /// Sends the current input when Enter is pressed. Nothing is sent while muted, and blank or
        /// whitespace-only text is cleared. The recipient is resolved by finding the first known id
        /// whose nick list contains the text of the recipient box.
        /// </summary>
        protected override void OnInputEnterPress()
        {
            if (IsOnCooldown())
            {
                return;
            }

            var text = TxtInput.Text.Trim();
            if (!string.IsNullOrEmpty(text))
            {
                // The trimmed text goes to the sent-message history, while the dispatched event
                // below carries TxtInput.Text as typed.
                AddSendedMessage(text);
            }
            else
            {
                TxtInput.Text = string.Empty;
                return;
            }

            string knownPlayerKey = string.Empty;
            foreach (var pair in _knownPlayers)
            {
                if (pair.Value.Contains(_inputComboBox.CurrentText))
                {
                    knownPlayerKey = pair.Key;
                    break;
                }
            }
            // Recipient checks are skipped when the box holds the user's own name. An empty or
            // unknown recipient produces a system error and discards the text. An ignored
            // recipient produces a notice but keeps the text so it can be redirected.
            if (CurChannel == _privateChannel && _inputComboBox.CurrentText != _userName)
            {
                if (string.IsNullOrEmpty(_inputComboBox.CurrentText) || string.IsNullOrEmpty(knownPlayerKey))
                {
                    AddMessage(SystemChannel, string.Empty, string.Empty, TextResources.ChatMessageInputError, false);
                    TxtInput.Text = string.Empty;
                    return;
                }
                if (IgnoredPlayersViewModel.FirstOrDefault(player => player.IrcId == knownPlayerKey) != null)
                {
                    AddMessage(SystemChannel, string.Empty, string.Empty, string.Format(TextResources.ChatBarYouIgnorePlayer, _inputComboBox.CurrentText), false);
                    return;
                }

                // A valid recipient is added to the box's list so it can be picked again later.
                _inputComboBox.AddElement(_inputComboBox.CurrentText, knownPlayerKey);
            }
            DispatchEvent(CurChannel == _privateChannel
                ? new ChatInputEvent(CurChannel, knownPlayerKey, TxtInput.Text)
                : new ChatInputEvent(CurChannel, TxtInput.Text));

            TxtInput.Text = string.Empty;
        }

        /// <summary>
        /// Stores or overwrites the timer in the admin or normal table; timeLeft of -1 with
        /// isAdminMute means a permanent ban. The banner refreshes immediately rather than waiting
        /// for the next tick.
        /// </summary>
        public void SetMute(int channelId, int timeLeft, bool isAdminMute)
        {
            var muteTime = isAdminMute ? _adminMuteTimes : _muteTimes;
            if (!muteTime.ContainsKey(channelId))
            {
                muteTime.Add(channelId, timeLeft);
            }
            muteTime[channelId] = timeLeft;
            UpdateMute();
        }

        /// <summary>
        /// Builds the restriction banner for the current channel. Admin mutes take precedence over
        /// normal cooldowns: a permanent ban shows a fixed text, and a timed one shows its
        /// formatted remaining time. A normal cooldown is shown only when no admin text was set.
        /// Focus is taken away from the input while muted.
        /// </summary>
        private void UpdateMute()
        {
            bool wasSet = false;
            if (_adminMuteTimes.ContainsKey(CurChannel))
            {
                if (_adminMuteTimes[CurChannel] == -1)
                {
                    _restrictToWrite.SetText(TextResources.ChatControlAdminBan);
                    wasSet = true;
                }

                if (_adminMuteTimes[CurChannel] > 0)
                {
                    var timeSpan = TimeSpan.FromSeconds(_adminMuteTimes[CurChannel]);
                    // TimeSpan.Days counts whole days, so 90000 s (1 day 1 hour) still uses the
                    // short format, while 200000 s (2 days) uses the longer one.
                    string time = timeSpan.Days > 1 ? Utils.TimeFormat.ConvertSecondsToStopedTime(timeSpan, true)
                                                   : Utils.TimeFormat.ToShortDuration(timeSpan);
                    _restrictToWrite.SetText(string.Format(TextResources.ChatControlAdminBanOnTime,time));
                    wasSet = true;
                }
            }

            if (!wasSet && _muteTimes.ContainsKey(CurChannel) && _muteTimes[CurChannel] > 0)
            {
                _restrictToWrite.SetText(string.Format(TextResources.ChatControlNextGlobalMessage, _muteTimes[CurChannel]));
            }

            if (IsOnCooldown() && Stage.Focus == TxtInput)
            {
                Stage.Focus = null;
            }

            TxtInput.CanWriteIntoTextField = Channels.ContainsKey(CurChannel) && (Channels[CurChannel].PlayerCanWriteInTo && !IsOnCooldown());
            _restrictToWrite.Visible = IsOnCooldown();
        }

        private void OnRender(object sender, Event e)
        {
            UpdateMute();
        }

        /// <summary>
        /// A channel that is not registered counts as muted, so the input stays locked until
        /// AddChannel has run for it.
        /// </summary>
        private bool IsOnCooldown()
        {
            if (!Channels.ContainsKey(CurChannel))
            {
                return true;
            }
            return (_muteTimes.ContainsKey(CurChannel) && _muteTimes[CurChannel] > 0) || (_adminMuteTimes.ContainsKey(CurChannel) && (_adminMuteTimes[CurChannel] > 0 || _adminMuteTimes[CurChannel] == -1));
        }

        /// <summary>
        /// Watches typing for "/name " prefixes. With "/g hello" the shortcut is "g". Nothing
        /// happens until a space follows the name, so "/g" alone waits. A known shortcut switches
        /// channel and wipes the typed text, including anything after the space.
        /// </summary>
        private void OnInput()
        {
            if (IsOnCooldown())
            {
                return;
            }

            var str = TxtInput.Text;

            if (str.Length == 0 || str[0] != '/')
            {
                return;
            }

            if (str.IndexOf(' ') == -1)
            {
                return;
            }

            var shortCut = str.Substring(1, str.IndexOf(" ") - 1);

            if (!_shortCuts.ContainsKey(shortCut))
            {
                return;
            }

            SelectChannel(_shortCuts[shortCut]);
            TxtInput.Text = string.Empty;
        }

        private void OnPlayerOutputTextClick(ChatOutputPlayerBackEvent evt)
        {
            StartWriteToPerson(evt.ID, evt.PlayerName);
        }

        /// <summary>
        /// Opens the private channel addressed to a player. A recipient already in the box's list
        /// is selected by id; otherwise the typed name is placed in the box, and the send path
        /// later resolves it through known nicks.
        /// </summary>
        public void StartWriteToPerson(long personId, string playerName)
        {
            StartWriteToPerson(ToIrcId(personId), playerName);
        }

        private void StartWriteToPerson(string personId, string playerName)
        {
            SelectChannel(_privateChannel);
            if (_inputComboBox.ContainsElement(personId))
            {
                _inputComboBox.SelectedElement = personId;
            }
            else
            {
                _inputComboBox.CurrentText = playerName;
            }
            SetFocusOnInput();
        }


        /// <summary>
        /// Lays the panel out for a new width with the background at X 0. The bottom decor keeps
        /// its original inset on both sides, the right decor sits at the right edge with a 1.5-unit
        /// overhang, and the output text and mask span from the text start to the right edge.
        /// Messages are then re-filled for the new wrap width.
        /// </summary>
        public void SetWidth(float newWidth)
        {
            _back.X = 0;
            _back.Width = newWidth;

            _bottomDecor.Width = newWidth - 2 * _bottomDecorOffset;
            _bottomDecor.X = _bottomDecorOffset;

            _upDecor.Width = newWidth;

            _rightDecor.X = _back.X + _back.Width - _rightDecor.Width + 1.5f;
            OutputContainer.SetMaxTextWidth((float) (_back.X + newWidth - _startTextPosition));
            OutputContainer.Mask.Width = _back.X + newWidth - _startTextPosition;
            OutputContainer.Mask.X = OutputContainer.X;

            _restrictToWrite.SetWidth(newWidth - _restrictToWrite.X);

            UpdateMessages();
            SetInputTextPosition();
            UpdateLocalBounds();
        }

        /// <summary>
        /// The panel grows upward: the bottom edge stays fixed and the background's Y moves up by
        /// the growth. With an initial height of 100 at Y 300, a height of 250 puts Y at 150. Tabs
        /// move by the same amount, and the decor and output mask keep their original margins from
        /// the background.
        /// </summary>
        private void SetHeight(float height)
        {
            float oldHeight = _back.Height;
            float delta = height - oldHeight;
            for(int i = 0; i < _containerTabs.Count; ++i)
            {
                _containerTabs[i].Y -= delta;
            }
            _back.Height = height;
            _leftDecor.Height = _rightDecor.Height = height - (_initialHeight - _initialVerDecorHeight);
            SetOutputHeight(height - (_initialHeight - _initialMaskHeight));

            _upDecor.Y = _back.Y = _initialYPos - height + _initialHeight;
            OutputContainer.Mask.Y = _upDecor.Y;
            OutputContainer.Mask.Y += _initialMaskOffset;
            _rightDecor.Y = _leftDecor.Y = _back.Y + _initialVerDecorOffset;
            _resizeDownBtn.Y = OutputContainer.Mask.Y;
            UpdateLocalBounds();
            EventHelper.Invoke(HeightChanged, height);

        }

        private void ResizeDown(object sender, MouseEvent e)
        {
            _resizeDownBtn.Visible = false;
            _resizeUpBtn.Visible = true;
            SetHeight(_initialHeight);
        }

        private void ResizeUp(object sender, MouseEvent e)
        {
            _resizeDownBtn.Visible = true;
            _resizeUpBtn.Visible = false;

            // The hidden scale marker gives the target top edge. The enlarged height adds the
            // distance between the marker and the original top of the background.
            SetHeight(_initialHeight + (_initialYPos - _scaleMarker.Y));
        }

        /// <summary>
        /// Registers a channel once; repeated ids are ignored. The usage type records which id is
        /// the system, private, global or party channel, and AddMessage and the input logic test
        /// these ids later. Shortcuts already owned by another channel stay with that channel.
        /// </summary>
        public override void AddChannel(ViewModel.Entities.ChannelDescription channelDescription, ViewModel.Entities.ChannelUsageType usageType)
        {
            if (Channels.ContainsKey(channelDescription.ChannelID))
            {
                return;
            }
            switch (usageType)
            {
                case ViewModel.Entities.ChannelUsageType.SystemMessages:
                    SystemChannel = channelDescription.ChannelID;
                    _systemColor = channelDescription.ChannelColor;
                    break;
                case ViewModel.Entities.ChannelUsageType.PlayerIsSelectiveInPrivateMessages:
                    _privateChannel = channelDescription.ChannelID;
                    _inputComboBox.PrivateChannelColor(channelDescription.ChannelColor);
                    break;
                case ViewModel.Entities.ChannelUsageType.GlobalChat:
                    _globalChannel = channelDescription.ChannelID;
                    break;
                case ViewModel.Entities.ChannelUsageType.PartyMembers:
                    PartyChannel = channelDescription.ChannelID;
                    break;
            }

            base.AddChannel(channelDescription, usageType);

            foreach (string shortCut in channelDescription.ShortCuts.Where(t => !_shortCuts.ContainsKey(t)))
            {
                _shortCuts.Add(shortCut, channelDescription.ChannelID);
            }
        }

        /// <summary>
        /// Stores an incoming message, newest first, in every list it belongs to. Before the
        /// message can be stored it must pass the base validity check. The sender's nick is
        /// recorded, and private senders are added to the recipient box. The displayed name is the
        /// newest nick known for the id, so a renamed player shows one name throughout.
        /// </summary>
        public override bool AddMessage(int channelId, string playerId, string playerName, string message, bool usePartyChat)
        {
            if (!IsValidMessage(channelId, playerId))
            {
                return false;
            }

            var containerTab = _containerTabs.FirstOrDefault(t => t.Type == channelId);
            if (containerTab != null)
            {
                containerTab.ShowBlinking();
            }

            if (playerId != UserId)
            {
                if (!_knownPlayers.ContainsKey(playerId))
                {
                    _knownPlayers.Add(playerId, new List<string> { playerName });
                }
                else if (!_knownPlayers[playerId].Contains(playerName))
                {
                    _knownPlayers[playerId].Add(playerName);
                }
            }
            if (channelId == _privateChannel && playerId != UserId)
            {
                _inputComboBox.AddElement(playerName, playerId);
            }
            if (channelId == _privateChannel && string.IsNullOrEmpty(_inputComboBox.CurrentText))
            {
                _inputComboBox.CurrentText = playerName;
            }

            // Requires an entry for playerId. For other players the block above has just ensured
            // one; for the user's own id it comes from UserParams.
            var nick = _knownPlayers[playerId][_knownPlayers[playerId].Count - 1];

            // Admin status is matched on the nick without clan tags: "[ABC]Nick" is compared as
            // "Nick". Admin colour wins; otherwise party messages use the system colour, and null
            // leaves the channel colour.
            var nickWithouClan = Regex.Replace(playerName, CLAN_REGEX, string.Empty);
            var chatMessage = new ChatMessage {ChannelDescription = Channels[channelId], PlayerId = playerId, PlayerName = nick, Message = message, OverrideColor = _adminNicks.Contains(nickWithouClan) ? _adminMessageColor : usePartyChat ? _systemColor: null, IsPlayerAdmin = _adminNicks.Contains(nickWithouClan)};

            // Channels flagged to echo into global are copied there. The global channel does not
            // store a message a second time under its own id, and party-flagged messages are also
            // filed under the party channel.
            if (Channels[channelId].SpamInGlobalChannel && Messages.ContainsKey(_globalChannel))
            {
                Messages[_globalChannel].Insert(0, chatMessage);
            }
            if (channelId != _globalChannel)
            {
                Messages[channelId].Insert(0, chatMessage);
            }
            if (Messages.ContainsKey(PartyChannel) && usePartyChat)
            {
                Messages[PartyChannel].Insert(0,chatMessage);
            }
            return SetNewFloatPosition(channelId);
        }

        public override void RemoveChannel(int channelId)
        {
            if (!Channels.ContainsKey(channelId))
            {
                return;
            }

            foreach (var shortCut in Channels[channelId].ShortCuts)
            {
                _shortCuts.Remove(shortCut);
            }
            base.RemoveChannel(channelId);
        }

        /// <summary>
        /// Keeps the user's own name so the send path can recognise self-addressed private
        /// messages, and adds it under the user's id so AddMessage can look up the user's own
        /// messages.
        /// </summary>
        protected override void UserParams(long userId, string userName)
        {
            base.UserParams(userId, userName);
            _userName = userName;
            if (string.IsNullOrEmpty(userName))
            {
                return;
            }
            if (_knownPlayers.ContainsKey(UserId))
            {
                _knownPlayers[UserId].Add(userName);
            }
            else
            {
                _knownPlayers.Add(UserId, new List<string> { userName });
            }
        }

        /// <summary>
        /// Echoes the user's own private message into the global and private lists with the
        /// recipient's newest nick. It does nothing for an unregistered channel or an unknown
        /// recipient.
        /// </summary>
        public void AddMyPrivateMessage(int channelId, string recieverId, string message)
        {
            if (!Channels.ContainsKey(channelId))
            {
                return;
            }

            if (!_knownPlayers.ContainsKey(recieverId))
            {
                return;
            }

            var chatMessage = new ChatMessage
            {
                ChannelDescription = Channels[channelId],
                PlayerId = recieverId,
                PlayerName = _knownPlayers[recieverId].Last(),
                Message = message,
                IsMyMessage = true
            };
            if(Messages.ContainsKey(_globalChannel))
            {
            Messages[_globalChannel].Insert(0, chatMessage);
            }
            if(Messages.ContainsKey(_privateChannel))
            {
            Messages[_privateChannel].Insert(0, chatMessage);
            }

            SetNewFloatPosition(_privateChannel);
        }

        /// <summary>
        /// Position 0 shows the newest messages, so messages are only redrawn when the view is
        /// scrolled back.
        /// </summary>
        private void ScrollOutputTextToEnd(object sender, MouseEvent e)
        {
            if (CurrentFloatPosition == 0)
            {
                return;
            }
            CurrentFloatPosition = 0;
            UpdateMessages();
        }

        public void AddAdminNick(string nickname)
        {
            if(_adminNicks.Contains(nickname))
            {
                return;
            }
            _adminNicks.Add(nickname);
        }

        public void SetAdminMessageColor(float[] adminColor)
        {
            _adminMessageColor = adminColor;
        }

        /// <summary>
        /// A tab added after an enlargement is raised by the same delta SetHeight applied to
        /// existing tabs. Reselecting the current channel then sets its check state.
        /// </summary>
        public void AddTab(ChatBarTab containerTab)
        {
            _containerTabs.Add(containerTab);

            var delta = _back.Height - _initialHeight;
            containerTab.Y -= delta;
            containerTab.CheckedChanged += SelectChannelByTab;
            SelectChannel(CurChannel);
        }

        private void SelectChannelByTab(int channel)
        {
            SelectChannel(channel);
        }

        public void RemoveTab(ChatBarTab containerTab)
        {
            _containerTabs.Remove(containerTab);
            containerTab.CheckedChanged -= SelectChannelByTab;
        }

        #endregion
    }
}

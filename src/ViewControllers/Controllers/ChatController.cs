using System.Collections.Generic;
using CastleTypes;
using CydeRa;
using UILocalization;
using ViewModel;
using ViewModel.Entities;
using ViewModel.Models;

namespace ViewControllers.Controllers
{
    /// <summary>
    /// Joins the chat client to the chat view. Each channel description is a view channel (its id
    /// the EChatChannel) on the IRC channel #global, #lfg, #clan-(guild short name) or
    /// #group-(party id); the last two exist only while the lord is in a guild or party (or team
    /// pick). Besides them: a private channel and a system channel for notices. Shown text goes
    /// through the bad words filter when the options ask for it.
    /// </summary>
    public class ChatController
    {
        private const int PRIVATE_CHANNEL = 100;
        private const int SYSTEM_CHANNEL = 101;

        private readonly ChatClient.ChatClient _chat;
        private readonly IGameScreenDispatcher _dispatcher;
        private readonly IChatOptions _options;
        private readonly BadWordsFilter.BadWordsFilter _filter = new BadWordsFilter.BadWordsFilter(new BadWordsRegex.BadWordsRegex());
        private readonly Dictionary<EChatChannel, ChannelDescription> _descriptions = new Dictionary<EChatChannel, ChannelDescription>();
        private readonly Dictionary<int, string> _ircChannels = new Dictionary<int, string>();
        private readonly GuildViewModel _guild;
        private readonly PartyViewModel _party;
        private readonly PartyViewModel _tambur;

        public ChatController(IComponentsAccessor accessors, IGameScreenDispatcher dispatcher, IChaChannelHotkeysHandler hotkeysHandler,
            IChatOptions options, List<ChatChannelDescription> channelDescriptions, ColorRGBA adminMessageColor)
        {
            _chat = accessors.ChatClient;
            _dispatcher = dispatcher;
            _options = options;
            _guild = dispatcher.ViewModels.Guild;
            _party = dispatcher.ViewModels.AggregatedParty.Party;
            _tambur = dispatcher.ViewModels.AggregatedParty.Tambur;

            dispatcher.SetAdminMessageColor(new[] { adminMessageColor.r, adminMessageColor.g, adminMessageColor.b });
            // The system and private channels have no hotkey: the handler's value for a channel it
            // does not bind (0 would be KeyCode.None, which every typed character carries).
            dispatcher.AddChatChannel(CreateDescription(SYSTEM_CHANNEL, "system", null, false, hotkeysHandler.GetHotkey((EChatChannel)SYSTEM_CHANNEL)), ChannelUsageType.SystemMessages);
            ChannelDescription privateChannel = CreateDescription(PRIVATE_CHANNEL, "private", TextResources.ContextMenuPrivateMessage, true, hotkeysHandler.GetHotkey((EChatChannel)PRIVATE_CHANNEL));
            privateChannel.BlinkOnMessage = true;
            privateChannel.ShowPlayerName = true;
            privateChannel.ChannelColor = new[] { 1f, 0.5f, 1f };
            dispatcher.AddChatChannel(privateChannel, ChannelUsageType.PlayerIsSelectiveInPrivateMessages);

            foreach (ChatChannelDescription description in channelDescriptions)
            {
                string name = description.channel.ToString().ToLower();
                ChannelDescription view = CreateDescription((int)description.channel, name, description.caption, true, hotkeysHandler.GetHotkey(description.channel));
                view.ChannelColor = new[] { description.color.r, description.color.g, description.color.b };
                view.ShowChannelName = description.showChannelName;
                view.ShowPlayerName = description.showPlayerName;
                // The global tab lists its own lines and those of the other channels.
                view.SpamInGlobalChannel = true;
                view.ClearMessagesOnRemove = description.channel == EChatChannel.Clan || description.channel == EChatChannel.Group;
                view.ShortCuts.Add(name);
                _descriptions[description.channel] = view;
            }
            AddChannel(EChatChannel.Global, "#global");
            AddChannel(EChatChannel.LFG, "#lfg");
            // While the chat panel is open the mouse wheel scrolls its lines, not the camera.
            dispatcher.ChatActivityChanged += opened => Lobby.Tools.Accessor.CInput.BlockWheel = opened;

            dispatcher.SetDefaultChatChannel((int)EChatChannel.Global);

            if (_chat == null)
            {
                CLI.Warning("Chat: no chat client, the chat stays empty.");
                return;
            }
            _guild.Changed += UpdateGuildChannel;
            _party.OwnerUpdated += UpdatePartyChannel;
            _tambur.OwnerUpdated += UpdatePartyChannel;
            UpdateGuildChannel();
            UpdatePartyChannel();

            hotkeysHandler.ChannelHotkeyPressed += OnChannelHotkey;
            dispatcher.ChatChannelMessage += OnChannelMessageTyped;
            dispatcher.ChatPrivateMessage += OnPrivateMessageTyped;
            _chat.ChannelMessage += OnChannelMessage;
            _chat.PrivateMessage += OnPrivateMessage;
            _chat.AdminSeen += dispatcher.AddAdminNick;
            _chat.Notice += dispatcher.AddSystemMessage;
            _chat.SendRefused += OnSendRefused;
        }

        private static ChannelDescription CreateDescription(int id, string icon, string caption, bool canWrite, int hotKey)
        {
            var description = new ChannelDescription();
            description.ChannelID = id;
            description.ChannelIcon = icon;
            description.ChannelName = caption;
            description.PlayerCanWriteInTo = canWrite;
            description.HotKey = hotKey;
            // The system channel keeps this colour; the private and the configured ones get their own.
            description.ChannelColor = new[] { 1f, 0.9f, 0.5f };
            return description;
        }

        /// <summary>
        /// Shows the channel and joins its IRC channel; a channel without a description is left out.
        /// </summary>
        private void AddChannel(EChatChannel channel, string ircChannel)
        {
            ChannelDescription description;
            if (!_descriptions.TryGetValue(channel, out description))
                return;
            _ircChannels[(int)channel] = ircChannel;
            _dispatcher.AddChatChannel(description, channel == EChatChannel.Global ? ChannelUsageType.GlobalChat
                : channel == EChatChannel.Group ? ChannelUsageType.PartyMembers : ChannelUsageType.Console);
            if (_chat != null)
                _chat.Join(ircChannel);
        }

        private void RemoveChannel(EChatChannel channel)
        {
            string ircChannel;
            if (!_ircChannels.TryGetValue((int)channel, out ircChannel))
                return;
            _ircChannels.Remove((int)channel);
            _chat.Leave(ircChannel);
            _dispatcher.RemoveChannel((int)channel);
        }

        /// <summary>
        /// Moves the guild channel to the lord's guild, or drops it when he has none.
        /// </summary>
        private void UpdateGuildChannel()
        {
            string ircChannel = _guild.Exist && !string.IsNullOrEmpty(_guild.ShortName) ? "#clan-" + _guild.ShortName.Replace(' ', '_') : null;
            UpdateChannel(EChatChannel.Clan, ircChannel);
        }

        /// <summary>
        /// The group channel is the team pick's while the lord is in one (his party is in its
        /// team), else his party's.
        /// </summary>
        private void UpdatePartyChannel()
        {
            PartyMember owner = _tambur.Owner != null ? _tambur.Owner : _party.Owner;
            string ircChannel = owner != null ? "#group-" + owner.PartyID : null;
            UpdateChannel(EChatChannel.Group, ircChannel);
        }

        private void UpdateChannel(EChatChannel channel, string ircChannel)
        {
            string current;
            _ircChannels.TryGetValue((int)channel, out current);
            if (current == ircChannel)
                return;
            RemoveChannel(channel);
            if (ircChannel != null)
                AddChannel(channel, ircChannel);
        }

        private void OnChannelHotkey(EChatChannel channel)
        {
            if (_ircChannels.ContainsKey((int)channel))
                _dispatcher.OpenChatChannel((int)channel);
        }

        private void OnChannelMessageTyped(int channelId, string text)
        {
            string ircChannel;
            if (!_ircChannels.TryGetValue(channelId, out ircChannel))
                return;
            _chat.SendToChannel(ircChannel, text);
            _dispatcher.AddChatMessage(channelId, _chat.IrcId, _chat.Nickname, Filter(text));
        }

        private void OnPrivateMessageTyped(string ircId, string text)
        {
            _chat.SendToPlayer(ircId, text);
            _dispatcher.AddMyPrivateMessage(PRIVATE_CHANNEL, ircId, Filter(text));
        }

        private void OnChannelMessage(string ircChannel, string ircId, string name, string text)
        {
            foreach (KeyValuePair<int, string> channel in _ircChannels)
            {
                if (channel.Value == ircChannel)
                    _dispatcher.AddChatMessage(channel.Key, ircId, name, Filter(text));
            }
        }

        private void OnPrivateMessage(string ircId, string name, string text)
        {
            _dispatcher.AddChatMessage(PRIVATE_CHANNEL, ircId, name, Filter(text));
        }

        /// <summary>
        /// The server refuses a channel's messages while an admin has muted the lord there.
        /// </summary>
        private void OnSendRefused(string ircChannel)
        {
            foreach (KeyValuePair<int, string> channel in _ircChannels)
            {
                if (channel.Value == ircChannel)
                    _dispatcher.SetMute(channel.Key, -1, true);
            }
        }

        private string Filter(string text)
        {
            return _options.UseBadwordsFilter ? _filter.FilterText(text) : text;
        }
    }
}

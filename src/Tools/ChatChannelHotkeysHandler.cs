/*
 * Turns key presses from a CustomInput into chat-channel events by comparing each pressed key with
 * the chat hotkeys in HotKeysConfig. It also reports a channel's configured key as an int. The
 * constructor subscribes to KeyDownEvent, and this class never unsubscribes.
 */
using System;
using CastleTypes;
using Lobby.Configs;
using Src.Tools;
using UnityEngine;
using ViewControllers;
using ViewModel.Utils;

namespace Src.Tools
{
    class ChatChannelHotkeysHandler : IChaChannelHotkeysHandler
    {
        public ChatChannelHotkeysHandler(CustomInput customInput)
        {
            customInput.KeyDownEvent += HotKeyEventHandler;
        }

        public event Action<EChatChannel> ChannelHotkeyPressed;

        private void HotKeyEventHandler(KeyCode code)
        {
            // The checks are independent ifs. If one key is bound to several channels, an event
            // fires for each of them in the order Clan, Global, Group, LFG. HotKeysConfig is read
            // on every press, so a rebinding takes effect on the next key.
            if(HotKeysConfig.ChatClan == code)
                EventHelper.Invoke(ChannelHotkeyPressed, EChatChannel.Clan);
            if(HotKeysConfig.ChatGlobal == code)
                EventHelper.Invoke(ChannelHotkeyPressed, EChatChannel.Global);
            if(HotKeysConfig.ChatGroup == code)
                EventHelper.Invoke(ChannelHotkeyPressed, EChatChannel.Group);
            if(HotKeysConfig.ChatLFG == code)
                EventHelper.Invoke(ChannelHotkeyPressed, EChatChannel.LFG);
        }

        /// <summary>
        /// Returns the KeyCode's numeric value. Any channel other than the four listed gets
        /// -100500.
        /// </summary>
        public int GetHotkey(EChatChannel channel)
        {
            switch (channel)
            {
                case EChatChannel.Clan:
                    return (int)HotKeysConfig.ChatClan;
                case EChatChannel.Group:
                    return (int)HotKeysConfig.ChatGroup;
                case EChatChannel.Global:
                    return (int)HotKeysConfig.ChatGlobal;
                case EChatChannel.LFG:
                    return (int)HotKeysConfig.ChatLFG;
                default:
                    return -100500;
            }
        }
    }
}

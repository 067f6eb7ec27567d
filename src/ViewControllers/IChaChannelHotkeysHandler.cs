using System;
using CastleTypes;

namespace ViewControllers
{
    /// <summary>
    /// The keys that open a chat channel.
    /// </summary>
    public interface IChaChannelHotkeysHandler
    {
        /// <summary>
        /// Raised when the key of a channel is pressed.
        /// </summary>
        event Action<EChatChannel> ChannelHotkeyPressed;

        /// <summary>
        /// The key code bound to the channel.
        /// </summary>
        int GetHotkey(EChatChannel channel);
    }
}

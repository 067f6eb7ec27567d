using System.Collections.Generic;

namespace ViewModel.Entities
{
    /// <summary>
    /// A chat channel and how it is shown.
    /// </summary>
    public class ChannelDescription
    {
        public ChannelDescription()
        {
            ShortCuts = new List<string>();
        }

        public int ChannelID { get; set; }

        public string ChannelName { get; set; }

        public string ChannelIcon { get; set; }

        /// <summary>
        /// The colour of the channel's text as red, green and blue (0..1); null for the default.
        /// </summary>
        public float[] ChannelColor { get; set; }

        /// <summary>
        /// The key code that opens the channel.
        /// </summary>
        public int HotKey { get; set; }

        /// <summary>
        /// The prefixes typed to write into the channel.
        /// </summary>
        public List<string> ShortCuts { get; private set; }

        public bool PlayerCanWriteInTo { get; set; }

        public bool ShowChannelName { get; set; }

        public bool ShowPlayerName { get; set; }

        public bool BlinkOnMessage { get; set; }

        public bool ClearMessagesOnRemove { get; set; }

        /// <summary>
        /// Whether the channel's messages also go to the global channel.
        /// </summary>
        public bool SpamInGlobalChannel { get; set; }
    }
}

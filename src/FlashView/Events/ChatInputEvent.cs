/*
 * UI event carrying a chat message for a channel, optionally tied to a player by ID.
 */
namespace FlashView.Events
{
    internal class ChatInputEvent : UiEvent
    {
        public int ChannelId;
        public string Message;
        public string PlayerID;

        public ChatInputEvent(int channelID, string playerID, string messageText)
        {
            ChannelId = channelID;
            Message = messageText;
            PlayerID = playerID;
        }

        /// <summary>
        /// When no player is given, PlayerID becomes string.Empty rather than staying null.
        /// </summary>
        public ChatInputEvent(int channelID, string messageText)
        {
            ChannelId = channelID;
            Message = messageText;
            PlayerID = string.Empty;
        }
    }
}

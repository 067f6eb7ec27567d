/*
 * Value type holding one chat line for display: channel, sender id and name, admin flag, text,
 * whether it is the local player's own message, and an optional color override.
 */
using ViewModel.Entities;

namespace FlashView.ViewEntities
{
    struct ChatMessage
    {
        public bool IsMyMessage;
        public ChannelDescription ChannelDescription { get; set; }
        public string PlayerId { get;set;}
        public string PlayerName { get; set; }
        public bool IsPlayerAdmin { get; set; }
        public string Message { get; set; }

        public float[] OverrideColor { get; set; }
    }
}

/*
 * UI event reporting whether the chat was opened (true) or not (false).
 */
namespace FlashView.Events
{
    internal class ChatActivityChangedEvent : UiEvent
    {
        public bool ChatOpened;

        public ChatActivityChangedEvent(bool chatOpened)
        {
            ChatOpened = chatOpened;
        }
    }
}

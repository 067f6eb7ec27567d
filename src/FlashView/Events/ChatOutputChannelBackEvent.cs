/*
 * UI event carrying a channel ID, read-only once built.
 */
namespace FlashView.Events
{
    internal class ChatOutputChannelBackEvent : UiEvent
    {
        public ChatOutputChannelBackEvent(int id)
        {
            ID = id;
        }

        public int ID { get; private set; }
    }
}

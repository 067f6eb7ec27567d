/*
 * UI event carrying an ID and the IsChannelBack flag, both in public fields.
 */
namespace FlashView.Events
{
    internal class ChatOutputTextEvent : UiEvent
    {
        public int ID;
        public bool IsChannelBack;

        public ChatOutputTextEvent(bool isChannelBack, int id)
        {
            IsChannelBack = isChannelBack;
            ID = id;
        }
    }
}

/*
 * UI event carrying a player's ID and display name, both read-only after construction.
 */
namespace FlashView.Events
{
    internal class ChatOutputPlayerBackEvent : UiEvent
    {
        public ChatOutputPlayerBackEvent(string playerID, string playerName)
        {
            ID = playerID;
            PlayerName = playerName;
        }

        public string ID { get; private set; }
        public string PlayerName { get; private set; }
    }
}

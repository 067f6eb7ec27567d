/*
 * A UI event carrying a single nick string, set only in the constructor.
 */
namespace FlashView.Events.PlayersIvents {
  internal class RequestFriendshipEvent : UiEvent {
    public RequestFriendshipEvent(string nick) {
      Nick = nick;
    }

    public string Nick { get; private set; }
  }
}

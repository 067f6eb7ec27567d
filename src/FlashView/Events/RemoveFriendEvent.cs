/*
 * A UI event holding the Friend passed to its constructor in a read-only property.
 */
namespace FlashView.Events {
  using ViewModel.Entities;

  internal class RemoveFriendEvent : UiEvent {
    public RemoveFriendEvent(Friend viewModelItem) {
      Friend = viewModelItem;
    }

    public Friend Friend { get; private set; }
  }
}

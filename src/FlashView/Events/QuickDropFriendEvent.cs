/*
 * A UI event carrying one DragObject, stored by the constructor and exposed read-only.
 */
namespace FlashView.Events {
  using DragNDrop;

  internal class QuickDropFriendEvent : UiEvent {
    public QuickDropFriendEvent(DragObject dragObject) {
      DragObject = dragObject;
    }

    public DragObject DragObject { get; private set; }
  }
}

/*
 * A UI event with no fields, identified only by its type.
 */
namespace FlashView.Events.UIEvents {

  internal class ZoomOutEvent : UiEvent {
    public ZoomOutEvent() {
    }
  }
}

/*
 * A UI event with no data; its type is the whole signal.
 */
namespace FlashView.Events.UIEvents {

  internal class ZoomInEvent : UiEvent {
    public ZoomInEvent() {
    }
  }
}

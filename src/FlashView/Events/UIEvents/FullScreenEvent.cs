/*
 * A payload-free UI event; only its type carries information.
 */
namespace FlashView.Events.UIEvents {
  internal class FullScreenEvent : UiEvent {
    public FullScreenEvent() {
    }
  }
}

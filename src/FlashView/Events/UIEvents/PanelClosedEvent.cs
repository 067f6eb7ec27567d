/*
 * A UI event with no fields, distinguished only by its type.
 */
namespace FlashView.Events.UIEvents {
  internal class PanelClosedEvent : UiEvent {
    public PanelClosedEvent() {
    }
  }
}

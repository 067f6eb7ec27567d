/*
 * A payload-free UI event whose type alone is its message.
 */
namespace FlashView.Events.UIEvents {
  internal class ResetNewTalentsEvent : UiEvent {
    public ResetNewTalentsEvent() {
    }
  }
}

/*
 * A UI event with no fields, so only its type distinguishes it.
 */
namespace FlashView.Events {
  using FlashView.Windows;

  internal class StopMarketingEvent : UiEvent {
    public StopMarketingEvent() {
    }
  }
}

/*
 * A UI event with no payload, so its type alone carries the meaning.
 */
namespace FlashView.Events {
  internal class StartGuildPremiumEvent : UiEvent {
    public StartGuildPremiumEvent() {
    }
  }
}

/*
 * Base for the UI events above; it passes an empty id and true to the Event constructor.
 */
namespace FlashView.Events {
  using Flash;

  internal class UiEvent : Event {
    public UiEvent()
      : base(string.Empty, true) {
    }
  }
}

/*
 * A UI event holding one window context, set by the constructor and read-only afterwards.
 */
namespace FlashView.Events {
  using FlashView.WindowManager;

  class CloseWindowContext : UiEvent {
    public CloseWindowContext(IWindowContext context) {
      Context = context;
    }

    public IWindowContext Context { get; private set; }
  }
}

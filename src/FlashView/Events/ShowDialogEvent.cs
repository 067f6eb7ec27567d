/*
 * Describes a request to show a dialog: a DialogState, a window priority that defaults to General
 * through the one-argument constructor, and a window context that callers may attach after
 * construction. Unlike the UiEvent subclasses, it derives from Event directly and passes the fixed
 * id "ShowDialogEvent" and true to the base.
 */
namespace FlashView.Events {
  using Flash;
  using WindowManager;
  using Windows.DialogStates;

  internal class ShowDialogEvent : Event {
    public const string ID = "ShowDialogEvent";

    public ShowDialogEvent(DialogState dialogState)
      : this(dialogState, WindowPriority.General) {
    }

    public ShowDialogEvent(DialogState dialogState, WindowPriority windowPriority)
      : base(ID, true) {
      WindowPriority = windowPriority;
      DialogState = dialogState;
    }

    public DialogState DialogState { get; private set; }

    public WindowPriority WindowPriority { get; private set; }

    public IWindowContext Context { get; set; }
  }
}

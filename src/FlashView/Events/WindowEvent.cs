/*
 * Describes requests to act on a game-screen window. The abstract WindowEvent holds the action
 * type, an optional back-window type, a priority that starts at General and a ForceOpen flag, and
 * subclasses say which window Type is meant. CloseWindowEvent takes that type at runtime and
 * always uses the Close action. The generic WindowEvent<T> takes the type from T and can carry a
 * prepare callback, which DoPrepareAction runs only when the window handed to it is a T.
 */
namespace FlashView.Events {
  using System;
  using WindowManager;
  using Windows;

  /// <summary>
  /// Указывает состояния событий, используемых для открытия и закрытия окон.
  /// </summary>
  internal abstract class WindowEvent : UiEvent {
    protected WindowEvent(WindowActionType windowActionType, Type backWindow) {
      WindowActionType = windowActionType;
      BackWindow = backWindow;
      // Priority is reset to General for every window event; callers that need another priority
      // set it after construction through the public setter.
      WindowPriority = WindowPriority.General;
    }

    public abstract Type WindowType { get; }

    public WindowActionType WindowActionType { get; private set; }

    public Type BackWindow { get; private set; }

    public WindowPriority WindowPriority { get; set; }

    public bool ForceOpen { get; set; }

    /// <summary>
    /// Выполняет действие «подготовки» к открытию окон.
    /// </summary>
    /// <param name="window">Окно.</param>
    public virtual void DoPrepareAction(GameScreenWindow window) {
    }
  }

  internal class CloseWindowEvent : WindowEvent {
    private readonly Type _type;

    /// <summary>
    /// A close request keeps no back window, so null goes to the base.
    /// </summary>
    public CloseWindowEvent(Type type) : base(WindowActionType.Close, null) {
      _type = type;
    }

    public override Type WindowType {
      get {
        return _type;
      }
    }
  }

  internal class WindowEvent<T> : WindowEvent
    where T : GameScreenWindow {
    public WindowEvent(WindowActionType windowActionType)
      : this(windowActionType, null, null) {
    }

    public WindowEvent(WindowActionType windowActionType, Type backWindow)
      : this(windowActionType, backWindow, null) {
    }

    public WindowEvent(WindowActionType windowActionType, Action<T> prepareAction)
      : this(windowActionType, null, prepareAction) {
    }

    /// <summary>
    /// The other three constructors all chain here, so BackWindow and PrepareAction may each end up
    /// null.
    /// </summary>
    public WindowEvent(WindowActionType windowActionType, Type backWindow, Action<T> prepareAction)
      : base(windowActionType, backWindow) {
      PrepareAction = prepareAction;
    }

    public override Type WindowType {
      get {
        return typeof(T);
      }
    }

    public Action<T> PrepareAction { get; private set; }

    /// <summary>
    /// With no callback this does nothing. When the window is not a T, it logs a warning instead of
    /// throwing, and the callback is skipped.
    /// </summary>
    public override void DoPrepareAction(GameScreenWindow window) {
      if (PrepareAction == null) {
        return;
      }

      if (window is T) {
        PrepareAction(window as T);
      } else {
        CydeRa.CLI.Warning(@"Invalid window type setted for DoPrepareAction");
      }
    }
  }
}

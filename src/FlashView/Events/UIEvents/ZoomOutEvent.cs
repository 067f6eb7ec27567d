namespace FlashView.Events.UIEvents {
  using FlashView.Maps;

  /// <summary>
  /// Asks the view to zoom out; carries no data.
  /// </summary>
  internal class ZoomOutEvent : UiEvent {
    public ZoomOutEvent() {
    }
  }
}

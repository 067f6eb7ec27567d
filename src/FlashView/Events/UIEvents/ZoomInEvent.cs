namespace FlashView.Events.UIEvents {
  using FlashView.Maps;

  /// <summary>
  /// Asks the view to zoom in; carries no data.
  /// </summary>
  internal class ZoomInEvent : UiEvent {
    public ZoomInEvent() {
    }
  }
}

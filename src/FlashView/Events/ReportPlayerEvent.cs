/*
 * Wraps one ReportPlayer object in a UI event through a public, reassignable field.
 */
namespace FlashView.Events {
  using ViewModel.Entities;

  internal class ReportPlayerEvent : UiEvent {
    public ReportPlayer ReportPlayer;

    public ReportPlayerEvent(ReportPlayer reportPlayer) {
      ReportPlayer = reportPlayer;
    }
  }
}

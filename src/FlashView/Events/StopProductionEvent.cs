/*
 * A UI event carrying the one Building passed to its constructor.
 */
namespace FlashView.Events {
  using ViewModel.Entities.Buildings;

  internal class StopProductionEvent : UiEvent {
    public StopProductionEvent(Building building) {
      Building = building;
    }

    public Building Building { get; private set; }
  }
}

/*
 * A UI event carrying one Building reference, set only by its constructor and read-only to
 * everyone else.
 */
namespace FlashView.Events {
  using ViewModel.Entities.Buildings;

  internal class HurryUpProductionEvent : UiEvent {
    public HurryUpProductionEvent(Building building) {
      Building = building;
    }

    public Building Building { get; private set; }
  }
}

/*
 * Carries the Building to act on and an integer cycle. The one-argument constructor leaves Cycle
 * at 0, and CustomValue stays 0 unless a holder sets it.
 */
namespace FlashView.Events {
  using ViewModel.Entities.Buildings;

  internal class StartProductionEvent : UiEvent {
    public StartProductionEvent(Building building, int bathCycle) {
      Building = building;
      Cycle = bathCycle;
    }

    public StartProductionEvent(Building building) {
      Building = building;
    }

    public Building Building { get; private set; }

    public int Cycle { get; private set; }

    public int CustomValue { get; set; }
  }
}

/*
 * A UI event wrapping one Building, assigned by the constructor and exposed through a privately
 * set property.
 */
namespace FlashView.Events {
  using ViewModel.Entities.Buildings;

  internal class CollectTalentEvent : UiEvent {
    public CollectTalentEvent(Building building) {
      Building = building;
    }

    public Building Building { get; private set; }
  }
}

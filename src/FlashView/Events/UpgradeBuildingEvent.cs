/*
 * A UI event exposing one Building through a public, reassignable field.
 */
namespace FlashView.Events {
  using ViewModel.Entities.Buildings;

  class UpgradeBuildingEvent : UiEvent {
    public Building Building;

    public UpgradeBuildingEvent(Building building) {
      Building = building;
    }
  }
}

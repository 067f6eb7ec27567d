/*
 * A UI event exposing the BuildingPlan it was built with through a public field.
 */
namespace FlashView.Events {
  using ViewModel.Entities.BuildingPlans;

  internal class SellFromPocketEvent : UiEvent {
    public BuildingPlan BuildingPlan;

    public SellFromPocketEvent(BuildingPlan plan) {
      BuildingPlan = plan;
    }
  }
}

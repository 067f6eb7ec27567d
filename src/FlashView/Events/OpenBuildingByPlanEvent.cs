/*
 * UI event carrying the building plan whose building is to be opened, read-only afterwards.
 */
namespace FlashView.Events
{
    using ViewModel.Entities.BuildingPlans;

    internal class OpenBuildingByPlanEvent : UiEvent
    {
        public OpenBuildingByPlanEvent(BuildingPlan buildingPlan)
        {
            BuildingPlan = buildingPlan;
        }

        public BuildingPlan BuildingPlan { get; private set; }
    }
}

/*
 * UI event carrying the building plan to construct; it is set once in the constructor.
 */
namespace FlashView.Events
{
    using ViewModel.Entities.BuildingPlans;

    internal class BuildConstructionEvent : UiEvent
    {
        public BuildConstructionEvent(BuildingPlan plan)
        {
            Plan = plan;
        }

        public BuildingPlan Plan { get; private set; }
    }
}

/*
 * UI event carrying a building mode; the constructor's buttonType argument becomes ModeType.
 */
namespace FlashView.Events
{
    using ViewModel.Entities.BuildingPlans;

    internal class BuildingModeEvent : UiEvent
    {
        public BuildingModeEvent(BuildingMode buttonType)
        {
            ModeType = buttonType;
        }

        public BuildingMode ModeType { get; private set; }
    }
}

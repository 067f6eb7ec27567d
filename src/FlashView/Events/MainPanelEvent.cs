/*
 * UI event carrying which main panel type was selected, read-only.
 */
namespace FlashView.Events
{
    using ViewModel.Entities.BuildingPlans;

    internal class MainPanelEvent : UiEvent
    {
        public MainPanelEvent(MainPanelType type)
        {
            Type = type;
        }

        public MainPanelType Type { get; private set; }
    }
}

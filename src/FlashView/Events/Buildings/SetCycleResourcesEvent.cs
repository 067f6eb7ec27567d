/*
 * UI event carrying the building whose cycle resources are to be set.
 */
namespace FlashView.Events.Buildings
{
    using ViewModel.Entities.Buildings;

    internal class SetCycleResourcesEvent : UiEvent
    {
        public SetCycleResourcesEvent(Building building)
        {
            Building = building;
        }

        public Building Building { get; private set; }
    }
}

/*
 * UI event carrying the building whose resources are to be collected.
 */
namespace FlashView.Events
{
    using ViewModel.Entities.Buildings;

    internal class CollectResourcesEvent : UiEvent
    {
        public CollectResourcesEvent(Building building)
        {
            Building = building;
        }

        public Building Building { get; private set; }
    }
}

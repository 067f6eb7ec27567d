/*
 * UI event carrying a resource pack to invest, read-only after construction.
 */
namespace FlashView.Events
{
    using ViewModel.Entities;

    internal class InvestResourcesEvent : UiEvent
    {
        public InvestResourcesEvent(ResourcePack resourses)
        {
            Resourses = resourses;
        }

        public ResourcePack Resourses { get; private set; }
    }
}

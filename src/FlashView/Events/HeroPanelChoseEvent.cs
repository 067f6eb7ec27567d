/*
 * UI event carrying the hero chosen in the hero panel, read-only.
 */
namespace FlashView.Events
{
    using ViewModel.Entities;

    internal class HeroPanelChoseEvent : UiEvent
    {
        public HeroPanelChoseEvent(Hero hero)
        {
            Hero = hero;
        }

        public Hero Hero { get; private set; }
    }
}

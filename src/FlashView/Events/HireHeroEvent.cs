/*
 * UI event carrying the hero to hire, read-only once built.
 */
namespace FlashView.Events
{
    using ViewModel.Entities;

    internal class HireHeroEvent : UiEvent
    {
        public HireHeroEvent(Hero hero)
        {
            Hero = hero;
        }

        public Hero Hero { get; private set; }
    }
}

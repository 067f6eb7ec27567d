/*
 * UI event carrying a hero for a gold purchase, read-only once built.
 */
namespace FlashView.Events
{
    using ViewModel.Entities;

    internal class BuyHeroGoldEvent : UiEvent
    {
        public BuyHeroGoldEvent(Hero hero)
        {
            Hero = hero;
        }

        public Hero Hero { get; private set; }
    }
}

/*
 * UI event carrying a hero to hire through a marketing offer.
 */
namespace FlashView.Events
{
    using ViewModel.Entities;

    internal class HireHeroByMarketingEvent : UiEvent
    {
        public HireHeroByMarketingEvent(Hero hero)
        {
            Hero = hero;
        }

        public Hero Hero { get; private set; }
    }
}

/*
 * UI event carrying a special hero to hire through a marketing offer, read-only.
 */
namespace FlashView.Events
{
    using ViewModel.Entities;

    internal class HireSpecialHeroByMarketingEvent : UiEvent
    {
        public HireSpecialHeroByMarketingEvent(Hero hero)
        {
            Hero = hero;
        }

        public Hero Hero { get; private set; }
    }
}

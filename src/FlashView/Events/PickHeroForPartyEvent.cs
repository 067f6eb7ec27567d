/*
 * UI event carrying the hero picked for the party, read-only.
 */
namespace FlashView.Events
{
    using ViewModel.Entities;

    internal class PickHeroForPartyEvent : UiEvent
    {
        public PickHeroForPartyEvent(Hero hero)
        {
            Hero = hero;
        }

        public Hero Hero { get; private set; }
    }
}

/*
 * UI event pairing a hero with the stat type whose button was pressed, both read-only.
 */
namespace FlashView.Events
{
    using ViewModel.Entities;

    internal class HeroStatButtonEvent : UiEvent
    {
        public HeroStatButtonEvent(Hero hero, StatType statsType)
        {
            Hero = hero;
            StatsType = statsType;
        }

        public StatType StatsType { get; private set; }

        public Hero Hero { get; private set; }
    }
}

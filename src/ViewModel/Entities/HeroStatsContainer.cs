namespace ViewModel.Entities
{
    /// <summary>
    /// A hero's stats now, at the top level, and what his force adds to each stat.
    /// </summary>
    public class HeroStatsContainer
    {
        public HeroStatsContainer()
        {
            HeroStats = new HeroStats();
            HeroMaxLevelStats = new HeroStats();
            ForceAddition = new HeroStats();
        }

        public HeroStats HeroStats { get; set; }

        public HeroStats HeroMaxLevelStats { get; set; }

        public HeroStats ForceAddition { get; set; }
    }
}

namespace CastleTypes
{
    /// <summary>
    /// A map the player can be matched on.
    /// </summary>
    public class AdvMapDescription : CastleDB_BaseItem
    {
        public string caption;
        public MapHeroesOverride heroesOverride;
        public ViewModel.Entities.MapType mapType;
        /// <summary>
        /// The badge of the day's first win on the map, shown to newbies, and its tooltip.
        /// </summary>
        public string firstWinIcon;
        public string firstWinTooltip;
    }
}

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
        /// <summary>
        /// The map's picture and tooltip; a disabled map is listed but can't be chosen, and a
        /// time-limited one is open until activeUntil.
        /// </summary>
        public string icon;
        public string tooltip;
        public bool disabled;
        public bool isTimeLimited;
        public System.DateTime activeUntil;
        /// <summary>
        /// A team's players, the fewest a party may start with, and the largest party that may go
        /// without a full team; the force and energy a hero needs; whether bots may fill the enemy
        /// team and heroes wear their skins.
        /// </summary>
        public int teamSize;
        public int minTeamSize;
        public int maxIncompleteTeamSize;
        public int requiredHeroForce;
        public float enduranceGain;
        public bool canBePlayedWithBots;
        public bool canUseSkins;
    }
}

using System.Collections.Generic;

namespace CastleTypes
{
    /// <summary>
    /// One level of a building: what reaching it costs. The first level's price buys the building.
    /// </summary>
    public class ConstructionLevel
    {
        public ResourceTable Price;

        /// <summary>
        /// The production cycles, bath cycles or tavern quests the building offers at this level;
        /// a transmutation's one cycle is priced and timed for each crystal.
        /// </summary>
        public List<BuildingCycle> Cycles = new List<BuildingCycle>();

        /// <summary>
        /// What one cycle of a single-process building gives (dwelling, pine tree, first-buy, guild).
        /// </summary>
        public ResourceTable Production;
        public int CycleDuration;
        public int MaxHeroes;
        public int MaxFriends;

        /// <summary>
        /// Transmutation slots, or the talents a library or first-buy building adds room for.
        /// </summary>
        public int Slots;

        /// <summary>
        /// The resource limits a warehouse or first-buy building adds.
        /// </summary>
        public ResourceTable Limits;

        /// <summary>
        /// The hero role a buff building serves, with the share (percent) off those heroes' price;
        /// its stat bonuses are its cycles' Stat and StatBonus.
        /// </summary>
        public string Role;
        public float HeroSale;
    }
}

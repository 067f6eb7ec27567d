using System.Collections.Generic;

namespace CastleTypes
{
    /// <summary>
    /// Upgrade points a talent needs for each level and rarity.
    /// </summary>
    public class TalentLevelToPointsAndRarity
    {
        public List<RarityLevels> levels;

        /// <summary>
        /// The points each upgrade level of a talent of that rarity starts at, level 0 first.
        /// </summary>
        public class RarityLevels
        {
            public ETalentRarity rarity;
            public List<int> points;
        }

        /// <summary>
        /// The points of the rarity's levels; only level 0 for a rarity the table leaves out.
        /// </summary>
        public List<int> GetPoints(ETalentRarity rarity)
        {
            foreach (RarityLevels row in levels)
            {
                if (row.rarity == rarity)
                    return row.points;
            }
            return new List<int> { 0 };
        }
    }
}

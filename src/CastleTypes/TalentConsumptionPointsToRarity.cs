using System.Collections.Generic;

namespace CastleTypes
{
    /// <summary>
    /// Upgrade points a consumed talent gives by rarity (besides the points it gathered).
    /// </summary>
    public class TalentConsumptionPointsToRarity
    {
        public List<RarityPoints> points;

        public class RarityPoints
        {
            public ETalentRarity rarity;
            public int points;
        }

        public int GetPoints(ETalentRarity rarity)
        {
            foreach (RarityPoints row in points)
            {
                if (row.rarity == rarity)
                    return row.points;
            }
            return 0;
        }
    }
}

/*
 * Looks up the silver a sold talent brings in a list of rarity rows.
 */
using System.Collections.Generic;

namespace CastleTypes
{
    /// <summary>
    /// The silver a sold talent brings by rarity.
    /// </summary>
    public class TalentsSellPrice
    {
        public List<RarityPrice> prices;

        public class RarityPrice
        {
            public ETalentRarity rarity;
            public int silver;
        }

        public int GetSilver(ETalentRarity rarity)
        {
            // Rows are scanned in order and the first row with the rarity wins; a rarity with no
            // row sells for 0 silver.
            foreach (RarityPrice row in prices)
            {
                if (row.rarity == rarity)
                    return row.silver;
            }
            return 0;
        }
    }
}

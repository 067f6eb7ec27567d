using System.Collections.Generic;

namespace CastleTypes
{
    /// <summary>
    /// What merging talents into a talent costs by its level and rarity.
    /// </summary>
    public class TalentMergePriceToLevelAndRarity
    {
        public List<RarityPrices> prices;

        /// <summary>
        /// The silver a merge into a talent of that rarity costs at each upgrade level, level 0 first.
        /// </summary>
        public class RarityPrices
        {
            public ETalentRarity rarity;
            public List<int> silver;
        }

        /// <summary>
        /// The price at that level; the last level's price above the table, none for a rarity it leaves out.
        /// </summary>
        public int GetSilver(ETalentRarity rarity, int level)
        {
            foreach (RarityPrices row in prices)
            {
                if (row.rarity == rarity)
                    return row.silver[level < row.silver.Count ? level : row.silver.Count - 1];
            }
            return 0;
        }
    }
}

using System.Collections.Generic;

namespace CastleTypes
{
    /// <summary>
    /// Rules the game's logic shares with the battle: stats, force, talent kits and hero ranks.
    /// </summary>
    public class AILogicParameters : CastleDB_BaseItem
    {
        public float talentBaseStatBudget;
        public DerivativeStats derivativeStats;
        public ForceParameters forceParameters;
        public List<TalentKit> talentKits;
        public List<TalentPack> talentPacks;
        public HeroRanks heroRanks;
    }
}

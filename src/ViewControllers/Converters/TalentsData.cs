using System.Collections.Generic;
using CastleTypes;

namespace ViewControllers.Converters
{
    /// <summary>
    /// The static data and prices the talent views are made from.
    /// </summary>
    public class TalentsData
    {
        public List<Talent> Talents { get; set; }

        public TalentsSellPrice TalentsSellPrice { get; set; }

        public TalentsUnsoulboundPrice TalentsUnsoulboundPrice { get; set; }

        public TalentLevelToPointsAndRarity TalentLevelToPointsAndRarity { get; set; }

        public TalentConsumptionPointsToRarity TalentConsumptionPointsToRarity { get; set; }

        public TalentMergePriceToLevelAndRarity TalentMergePriceToLevelAndRarity { get; set; }

        public float TalentBaseStatBudget { get; set; }

        /// <summary>
        /// The gold that unbinding an excellent (blue) talent costs.
        /// </summary>
        public int BlueTalentUnsoulboundCost { get; set; }

        /// <summary>
        /// The gold that unbinding a magnificent (violet) talent costs.
        /// </summary>
        public int VioletTalentUnsoulboundCost { get; set; }

        /// <summary>
        /// The gold that unbinding an exclusive (orange) talent costs.
        /// </summary>
        public int OrangeTalentUnsoulboundCost { get; set; }

        public List<TalentKit> TalentsKitList { get; set; }

        public List<TalentPack> TalentsPackList { get; set; }

        public ForceParameters ForceParams { get; set; }
    }
}

using System.Collections.Generic;
using CastleTypes;

namespace ViewControllers.Converters
{
    /// <summary>
    /// The static data the hero views are made from.
    /// </summary>
    public class HeroesData
    {
        public HeroClassesTable ClassInfoTable { get; set; }

        public HeroesTable HeroesDb { get; set; }

        /// <summary>
        /// The experience each hero level starts at.
        /// </summary>
        public LevelToExperienceTable LevelToExp { get; set; }

        public DerivativeStats DerivativeStatsContainer { get; set; }

        public List<StatTooltip> CharStatTooltips { get; set; }

        public StatsBudgetContainer StatsBudget { get; set; }

        public ForceParameters ForceParams { get; set; }

        public ForceColors ForceColors { get; set; }

        /// <summary>
        /// The share of the hero's price a reset of his stats costs.
        /// </summary>
        public float ResetStatsPriceCoef { get; set; }
    }
}

namespace ViewModel.Entities.Buildings
{
    /// <summary>
    /// A cycle of a production building: what it costs and what it gives.
    /// </summary>
    public class ProductionCycle : Cycle
    {
        public ResourcePack ProductionBonus { get; set; }

        /// <summary>
        /// What a premium account adds to the production.
        /// </summary>
        public ResourcePack PremiumBonus { get; set; }

        public ResourcePack NextLevelPrice { get; set; }

        public ResourcePack NextLevelProductionBonus { get; set; }

        /// <summary>
        /// The gold that ends the cycle at once.
        /// </summary>
        public int HurryUpPrice { get; set; }

        public bool CanBeSkipped { get; set; }

        /// <summary>
        /// Whether the player chooses how much the cycle produces.
        /// </summary>
        public bool IsCustom { get; set; }

        public int MinCustomValue { get; set; }

        public int MaxAvaliableProductionBonus { get; set; }

        /// <summary>
        /// The production the player chose for a custom cycle.
        /// </summary>
        public ResourcePack UIProductionBonus { get; set; }

        /// <summary>
        /// The tooltip of a custom cycle; empty for the others.
        /// </summary>
        public string CustomTooltip { get; set; }

        /// <summary>
        /// The discount (percent) on the cycle.
        /// </summary>
        public int Discount { get; set; }
    }
}

namespace ViewModel.Entities.MarketingEvents
{
    /// <summary>
    /// A period of the premium account on sale.
    /// </summary>
    public class PremiumCycleDescription
    {
        public PremiumAccPeriodType PeriodType { get; set; }

        public int DaysInCycle { get; set; }

        /// <summary>
        /// The gold the period costs.
        /// </summary>
        public int Cost { get; set; }
    }
}

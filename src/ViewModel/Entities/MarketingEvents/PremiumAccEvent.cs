using System.Collections.Generic;

namespace ViewModel.Entities.MarketingEvents
{
    /// <summary>
    /// The offer of the premium account.
    /// </summary>
    public class PremiumAccEvent : MarketingEvent
    {
        public PremiumAccEvent()
        {
            PremiumCycleDescriptions = new List<PremiumCycleDescription>();
        }

        /// <summary>
        /// The periods on sale.
        /// </summary>
        public List<PremiumCycleDescription> PremiumCycleDescriptions { get; private set; }
    }
}

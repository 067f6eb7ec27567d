using System.Collections.Generic;

namespace CastleTypes
{
    /// <summary>
    /// The offer of the premium account: the periods on sale.
    /// </summary>
    public class PremiumOffer : MarketingOffer
    {
        public List<PremiumPeriod> periods;
    }
}

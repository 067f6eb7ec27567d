using System.Collections.Generic;

namespace CastleTypes
{
    /// <summary>
    /// The offer of the first purchase: the buildings sold at the first-buy gold price.
    /// </summary>
    public class FirstBuyOffer : MarketingOffer
    {
        public List<Constructon> constructions;
        public int price;
    }
}

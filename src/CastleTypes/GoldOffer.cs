using System.Collections.Generic;

namespace CastleTypes
{
    /// <summary>
    /// An offer of gold for money: the packs it sells.
    /// </summary>
    public class GoldOffer : MarketingOffer
    {
        public List<GoldPack> packs;
    }
}

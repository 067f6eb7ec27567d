namespace CastleTypes
{
    /// <summary>
    /// The golden lamp: its button's picture, the bonus picture shown with the gold packs and the
    /// rarest talents it unbinds for free while it burns.
    /// </summary>
    public class LampOffer : MarketingOffer
    {
        public string lampIcon;
        public string banner;
        public ETalentRarity unsoulboundRarity;
    }
}

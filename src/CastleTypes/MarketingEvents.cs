namespace CastleTypes
{
    /// <summary>
    /// The offers and events shown to the player; an offer left out is not shown.
    /// </summary>
    public class MarketingEvents
    {
        public GoldOffer steamGold;
        public GoldOffer garrezaGold;
    }
}

namespace CastleTypes
{
    /// <summary>
    /// An offer of heroes: the gold price, the highest silver price of the heroes it takes, or
    /// the one hero it sells.
    /// </summary>
    public class HeroOffer : MarketingOffer
    {
        public int price;
        public int maxPrice;
        public Hero hero;
    }
}

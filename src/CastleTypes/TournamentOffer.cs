namespace CastleTypes
{
    /// <summary>
    /// The offer of a tournament ticket: its prices and the tournament's page.
    /// </summary>
    public class TournamentOffer : MarketingOffer
    {
        public int silverPrice;
        public int goldPrice;
        public string url;
    }
}

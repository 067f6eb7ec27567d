namespace CastleTypes
{
    /// <summary>
    /// The offers and events shown to the player; an offer left out is not shown. Below
    /// autoOpenLordLevel only offers with a lord level open by themselves.
    /// </summary>
    public class MarketingEvents
    {
        public int autoOpenLordLevel;
        public PremiumOffer premium;
        public HeroOffer buyHero;
        public HeroOffer buyHeroByGold;
        public HeroOffer specialHero;
        public FirstBuyOffer firstBuy;
        public TournamentOffer tournament;
        public LampOffer goldenLamp;
        public GoldOffer steamGold;
        public MarketingOffer steamDlc;
        public GoldOffer garrezaGold;
    }
}

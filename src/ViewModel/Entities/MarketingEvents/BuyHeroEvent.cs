namespace ViewModel.Entities.MarketingEvents
{
    /// <summary>
    /// An action: heroes up to a price are sold cheaper.
    /// </summary>
    public class BuyHeroEvent : MarketingEvent
    {
        private int _buyHeroPrice;
        private int _maxPriceForHeroBuyEvent;
        private bool _isBuyHeroComplete;

        public int BuyHeroPrice
        {
            get { return _buyHeroPrice; }
            set { Set(ref _buyHeroPrice, value); }
        }

        /// <summary>
        /// The highest silver price of the heroes on offer.
        /// </summary>
        public int MaxPriceForHeroBuyEvent
        {
            get { return _maxPriceForHeroBuyEvent; }
            set { Set(ref _maxPriceForHeroBuyEvent, value); }
        }

        /// <summary>
        /// Whether the lord already used the offer.
        /// </summary>
        public bool IsBuyHeroComplete
        {
            get { return _isBuyHeroComplete; }
            set { Set(ref _isBuyHeroComplete, value); }
        }
    }
}

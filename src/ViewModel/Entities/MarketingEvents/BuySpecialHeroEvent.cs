namespace ViewModel.Entities.MarketingEvents
{
    /// <summary>
    /// An action: one hero is sold at a special price.
    /// </summary>
    public class BuySpecialHeroEvent : MarketingEvent
    {
        private Hero _hero;
        private int _buyHeroPrice;

        public Hero Hero
        {
            get { return _hero; }
            set { Set(ref _hero, value); }
        }

        public int BuyHeroPrice
        {
            get { return _buyHeroPrice; }
            set { Set(ref _buyHeroPrice, value); }
        }
    }
}

/*
 * UI event carrying which premium account period to buy, held as the read-only Period.
 */
namespace FlashView.Events
{
    using ViewModel.Entities.MarketingEvents;

    internal class BuyPremiumAccountEvent : UiEvent
    {
        public BuyPremiumAccountEvent(PremiumAccPeriodType periodType)
        {
            Period = periodType;
        }

        public PremiumAccPeriodType Period { get; private set; }
    }
}

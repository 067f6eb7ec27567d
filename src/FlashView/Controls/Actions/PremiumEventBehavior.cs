/*
 * Premium account behaviour that always reports active, never blinks and shows multiple buy
 * buttons. Running it hands the event's premium cycle descriptions to the buy buttons wrapper.
 */
namespace FlashView.Controls.Actions
{
    using ViewModel.Entities;
    using ViewModel.Entities.MarketingEvents;

    internal class PremiumEventBehavior : MarketingEventBehavior
    {
        private readonly PremiumAccEvent _premiumAccEvent;
        private readonly MarketingEventBuyButtonsWrapper _buyButtonsWrapper;

        public PremiumEventBehavior(PremiumAccEvent premiumAccEvent, MarketingEventBuyButtonsWrapper buyButtonsWrapper)
        {
            _premiumAccEvent = premiumAccEvent;
            _buyButtonsWrapper = buyButtonsWrapper;
        }

        public override BuyButtonsStateType BuyButtonState
        {
            get
            {
                return BuyButtonsStateType.MultiButtons;
            }
        }

        protected override bool DoInternalAction()
        {
            // EventsContainer gives the same wrapper to tournament behaviours, so whichever
            // behaviour last runs sets its state.
            _buyButtonsWrapper.SetPremiumAccountPeriods(_premiumAccEvent.PremiumCycleDescriptions);
            return false;
        }

        public override bool IsMarkettingEventActive()
        {
            return true;
        }

        public override bool IsBlinkNeeded { get { return false; } }
    }
}

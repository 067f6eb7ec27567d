/*
 * UI event carrying the marketing event that was looked through, held read-only after
 * construction.
 */
namespace FlashView.Events
{
    using ViewModel.Entities.MarketingEvents;

    internal class LookThroughNewMarketingEvent : UiEvent
    {
        public LookThroughNewMarketingEvent(MarketingEvent marketingEvent)
        {
            MarketingEvent = marketingEvent;
        }

        public MarketingEvent MarketingEvent { get; private set; }
    }
}

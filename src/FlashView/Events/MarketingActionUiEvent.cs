/*
 * UI event carrying the marketing event control behind the action; the property is publicly
 * settable.
 */
namespace FlashView.Events
{
    using FlashView.Controls.Actions;

    internal class MarketingActionUiEvent : UiEvent
    {
        public MarketingActionUiEvent(EventControl marketingEvent)
        {
            MarketingEventControl = marketingEvent;
        }

        public EventControl MarketingEventControl { get; set; }
    }
}

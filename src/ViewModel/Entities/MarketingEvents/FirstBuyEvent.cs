namespace ViewModel.Entities.MarketingEvents
{
    /// <summary>
    /// The offer of the first purchase.
    /// </summary>
    public class FirstBuyEvent : MarketingEvent
    {
    }
}

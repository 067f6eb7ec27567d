namespace ViewModel.Entities.MarketingEvents
{
    /// <summary>
    /// An action: heroes are sold for gold.
    /// </summary>
    public class BuyHeroByGoldEvent : MarketingEvent
    {
    }
}

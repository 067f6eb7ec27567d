namespace ViewModel.Entities.MarketingEvents
{
    /// <summary>
    /// The offer of a Steam add-on.
    /// </summary>
    public class BuySteamDLCEvent : MarketingEvent
    {
    }
}

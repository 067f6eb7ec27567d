namespace ViewModel.Entities.MarketingEvents
{
    public class BuySteamDLCEvent
    {
    }
}

namespace ViewModel.Entities.MarketingEvents
{
    public class BuySteamGoldEvent
    {
    }
}

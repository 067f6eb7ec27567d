namespace ViewModel.Entities.MarketingEvents
{
    public class SteamBuyItem
    {
    }
}

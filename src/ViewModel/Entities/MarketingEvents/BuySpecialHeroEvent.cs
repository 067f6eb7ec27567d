namespace ViewModel.Entities.MarketingEvents
{
    public class BuySpecialHeroEvent
    {
    }
}

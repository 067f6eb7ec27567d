namespace ViewModel.Entities.MarketingEvents
{
    public class BuyHeroEvent
    {
    }
}

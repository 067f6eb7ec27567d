namespace ViewModel.Entities.MarketingEvents
{
    public class BuyHeroByGoldEvent
    {
    }
}

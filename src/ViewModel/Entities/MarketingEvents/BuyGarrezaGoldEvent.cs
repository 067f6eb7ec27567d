namespace ViewModel.Entities.MarketingEvents
{
    public class BuyGarrezaGoldEvent
    {
    }
}

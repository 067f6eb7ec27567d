namespace ViewModel.Entities.MarketingEvents
{
    public class FirstBuyEvent
    {
    }
}

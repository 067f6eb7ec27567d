namespace ViewModel.Entities.MarketingEvents
{
    public class MarketingEvent
    {
    }
}

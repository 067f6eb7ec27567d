namespace ViewModel.Entities.MarketingEvents
{
    public class PremiumAccEvent
    {
    }
}

namespace ViewModel.Entities.MarketingEvents
{
    public class PremiumCycleDescription
    {
    }
}

namespace ViewModel.Entities.MarketingEvents
{
    public class GarrezaBuyItem
    {
    }
}

namespace ViewModel.Entities.MarketingEvents
{
    public class GoldenLampEvent
    {
    }
}

namespace ViewModel.Entities.MarketingEvents
{
    public class TournamentEvent
    {
    }
}

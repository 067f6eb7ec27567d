namespace ViewModel.Models
{
    public class PartyAggregatedModel
    {
    }
}

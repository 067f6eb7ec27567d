namespace ViewModel.Models
{
    public class MatchInfo
    {
    }
}

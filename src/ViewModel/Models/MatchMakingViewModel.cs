namespace ViewModel.Models
{
    public class MatchMakingViewModel
    {
    }
}

namespace ViewModel.Models
{
    public class IgnoredPlayersViewModel
    {
    }
}

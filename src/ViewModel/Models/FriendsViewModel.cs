namespace ViewModel.Models
{
    public class FriendsViewModel
    {
    }
}

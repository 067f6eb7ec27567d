namespace ViewModel.Models
{
    public class GuildViewModel
    {
    }
}

namespace ViewModel.Entities.Guild
{
    public class GuildLevel
    {
    }
}

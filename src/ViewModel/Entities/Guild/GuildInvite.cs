namespace ViewModel.Entities.Guild
{
    public class GuildInvite
    {
    }
}

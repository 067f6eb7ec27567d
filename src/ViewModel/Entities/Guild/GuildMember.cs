namespace ViewModel.Entities.Guild
{
    public class GuildMember
    {
    }
}

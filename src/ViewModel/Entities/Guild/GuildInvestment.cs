namespace ViewModel.Entities.Guild
{
    public class GuildInvestment
    {
    }
}

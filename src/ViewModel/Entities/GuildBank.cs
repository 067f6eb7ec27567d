namespace ViewModel.Entities
{
    public class GuildBank
    {
    }
}

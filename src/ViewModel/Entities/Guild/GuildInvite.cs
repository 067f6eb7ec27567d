namespace ViewModel.Entities.Guild
{
    /// <summary>
    /// An invitation of the lord into a guild.
    /// </summary>
    public class GuildInvite
    {
        public string GuildName { get; set; }

        public string PhotoUrl { get; set; }
    }
}

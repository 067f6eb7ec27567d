namespace ViewModel.Entities.Guild
{
    /// <summary>
    /// A level of the guild and what it brings.
    /// </summary>
    public class GuildLevel
    {
        public string Title { get; set; }

        public string Tooltip { get; set; }
    }
}

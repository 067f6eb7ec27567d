namespace CastleTypes
{
    /// <summary>
    /// A guild level: the experience it starts at, its name and what it gives.
    /// </summary>
    public class GuildLevelDesc
    {
        public int experience;
        public string caption;
        public string tooltip;
    }
}

namespace CastleTypes
{
    /// <summary>
    /// What each guild level needs and gives.
    /// </summary>
    public class GuildLevels
    {
    }
}

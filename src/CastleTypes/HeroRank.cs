namespace CastleTypes
{
    /// <summary>
    /// A rank heroes reach by rating.
    /// </summary>
    public class HeroRank
    {
    }
}

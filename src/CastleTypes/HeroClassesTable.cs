namespace CastleTypes
{
    /// <summary>
    /// What each hero class is about.
    /// </summary>
    public class HeroClassesTable
    {
    }
}

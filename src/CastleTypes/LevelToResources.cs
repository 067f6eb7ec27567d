namespace CastleTypes
{
    /// <summary>
    /// Resources the lord gets at each level.
    /// </summary>
    public class LevelToResources
    {
    }
}

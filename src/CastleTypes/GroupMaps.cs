namespace CastleTypes
{
    /// <summary>
    /// Maps grouped for the maps window.
    /// </summary>
    public class GroupMaps
    {
    }
}

namespace CastleTypes
{
    /// <summary>
    /// A tab of the building plans window.
    /// </summary>
    public class ConstructionTabDesc
    {
    }
}

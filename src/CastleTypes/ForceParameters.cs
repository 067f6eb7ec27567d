namespace CastleTypes
{
    /// <summary>
    /// How a hero's force is computed.
    /// </summary>
    public class ForceParameters
    {
    }
}

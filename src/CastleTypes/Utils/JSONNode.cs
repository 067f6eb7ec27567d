namespace CastleTypes.Utils
{
    /// <summary>
    /// A node of a parsed JSON text: an object, an array or a single value.
    /// </summary>
    public abstract class JSONNode
    {
    }
}

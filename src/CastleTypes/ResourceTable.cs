namespace CastleTypes
{
    /// <summary>
    /// An amount of each currency, such as a price.
    /// </summary>
    public class ResourceTable
    {
        public int Silver;
        public int Gold;
    }
}

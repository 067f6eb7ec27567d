namespace CastleTypes
{
    /// <summary>
    /// An amount of each currency, such as a price.
    /// </summary>
    public class ResourceTable
    {
        public int Silver;
        public int Gold;
        public int Crystal;
        public int Population;
        public int Resource1;
        public int Resource2;
        public int Resource3;
    }
}

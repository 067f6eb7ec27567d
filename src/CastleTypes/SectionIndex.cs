namespace CastleTypes
{
    /// <summary>
    /// A section of the map by its column and row.
    /// </summary>
    public class SectionIndex
    {
        public int x;
        public int y;
    }
}

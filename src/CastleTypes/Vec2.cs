namespace CastleTypes
{
    /// <summary>
    /// A pair of numbers in the design data, such as a size in sections.
    /// </summary>
    public class Vec2
    {
        public float x;
        public float y;
    }
}

namespace CastleTypes
{
    /// <summary>
    /// A colour of the design data, each part from 0 to 1.
    /// </summary>
    public class ColorRGBA
    {
        public float r;
        public float g;
        public float b;
        public float a;
    }
}

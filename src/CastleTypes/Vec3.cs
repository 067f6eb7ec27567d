namespace CastleTypes
{
    /// <summary>
    /// A point or offset in world units in the design data.
    /// </summary>
    public class Vec3
    {
        public float x;
        public float y;
        public float z;
    }
}

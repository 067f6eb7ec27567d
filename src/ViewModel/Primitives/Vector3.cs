/*
 * A three-float point compared exactly, component by component; != and Equals both reuse ==, and
 * Empty, being all zeros, equals a real point at the origin.
 */
namespace ViewModel.Primitives
{
    /// <summary>
    /// A point in the castle scene, kept apart from the engine's type.
    /// </summary>
    public struct Vector3
    {
        /// <summary>
        /// The point not set.
        /// </summary>
        public static readonly Vector3 Empty = new Vector3();

        public Vector3(float x, float y, float z)
            : this()
        {
            X = x;
            Y = y;
            Z = z;
        }

        public float X { get; private set; }

        public float Y { get; private set; }

        public float Z { get; private set; }

        public static bool operator ==(Vector3 a, Vector3 b)
        {
            return a.X == b.X && a.Y == b.Y && a.Z == b.Z;
        }

        public static bool operator !=(Vector3 a, Vector3 b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            // A boxed Vector3 is unboxed and compared by ==; null or any other type gives false.
            return obj is Vector3 && this == (Vector3)obj;
        }

        public override int GetHashCode()
        {
            // Shifting Y and Z by two makes swapped components, such as (1,2,0) against (2,1,0),
            // usually hash differently.
            return X.GetHashCode() ^ (Y.GetHashCode() << 2) ^ (Z.GetHashCode() >> 2);
        }
    }
}

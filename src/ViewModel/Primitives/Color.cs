namespace ViewModel.Primitives
{
    /// <summary>
    /// A colour (0..1 a channel), kept apart from the engine's type.
    /// </summary>
    public struct Color
    {
        public Color(float r, float g, float b, float a)
            : this()
        {
            R = r;
            G = g;
            B = b;
            A = a;
        }

        public float R { get; private set; }

        public float G { get; private set; }

        public float B { get; private set; }

        public float A { get; private set; }
    }
}

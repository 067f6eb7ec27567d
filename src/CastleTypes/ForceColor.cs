namespace CastleTypes
{
    /// <summary>
    /// The colour a hero's force is shown in from that force up.
    /// </summary>
    public class ForceColor
    {
        public int force;
        public ColorRGBA color;
    }
}

namespace CastleTypes
{
    /// <summary>
    /// A named text style the UI's formatted texts use.
    /// </summary>
    public class UITextStyle
    {
        public string name;
        public ColorRGBA color;
        public ColorRGBA glowColor;
        public int fontSize;
        public bool bold;
        public bool italic;
    }
}

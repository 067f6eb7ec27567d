namespace CastleTypes
{
    /// <summary>
    /// A named image the UI's formatted texts can show.
    /// </summary>
    public class UIImageStyle
    {
        public string name;
        public string imagePath;
    }
}

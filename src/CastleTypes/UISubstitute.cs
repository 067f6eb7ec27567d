namespace CastleTypes
{
    /// <summary>
    /// A text the UI puts in place of its id.
    /// </summary>
    public class UISubstitute
    {
        public string id;
        public string captionText;
    }
}

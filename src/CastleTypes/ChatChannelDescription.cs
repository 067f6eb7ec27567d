namespace CastleTypes
{
    /// <summary>
    /// How a chat channel is shown.
    /// </summary>
    public class ChatChannelDescription
    {
        public EChatChannel channel;
        public string caption;
        public ColorRGBA color;
        public bool showChannelName;
        public bool showPlayerName;
    }
}

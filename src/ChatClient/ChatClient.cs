namespace ChatClient
{
    /// <summary>
    /// The client's chat client.
    /// </summary>
    public class ChatClient
    {
        /// <summary>
        /// A player's chat id is his player id in decimal; gives that id back, false (and 0) if the
        /// chat id is not one.
        /// </summary>
        public static bool TryFromIrcId(string ircId, out long auid)
        {
            return long.TryParse(ircId, out auid);
        }
    }
}

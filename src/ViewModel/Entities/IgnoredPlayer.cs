namespace ViewModel.Entities
{
    /// <summary>
    /// A player on the lord's ignore list.
    /// </summary>
    public class IgnoredPlayer
    {
        public long UserId { get; set; }

        /// <summary>
        /// The player's id in the chat.
        /// </summary>
        public string IrcId { get; set; }

        public string Nick { get; set; }
    }
}

using ModelData.BasicTypes;

namespace ModelData
{
    /// <summary>
    /// How much chat the client keeps to send with a complaint about a player.
    /// </summary>
    public class ComplaintsSettings : ModelDataObject
    {
        /// <summary>
        /// The most messages kept.
        /// </summary>
        public int CHAT_MSG_HISTORY_SIZE;

        /// <summary>
        /// How long a message is kept, in seconds.
        /// </summary>
        public int CHAT_MSG_HISTORY_TIME;
        /// <summary>
        /// How many complaints the lord may make a day.
        /// </summary>
        public int MAX_COMPLAINTS_PER_DAY;
    }
}

using ModelData.BasicTypes;

namespace ModelData
{
    /// <summary>
    /// The server's settings for the client, sent with the model.
    /// </summary>
    public class ConfigData : ModelDataObject
    {
        /// <summary>
        /// Seconds between two keep-alive requests.
        /// </summary>
        public int KEEPALIVE_TIMEOUT;

        /// <summary>
        /// True when the chat server speaks the new protocol.
        /// </summary>
        public bool NEW_CHAT_PROTOCOL;

        public PingInfo PingInfo;

        /// <summary>
        /// Null when the server sends none; the chat then keeps no history.
        /// </summary>
        public ComplaintsSettings ComplaintsSettings;

        public ConfigData()
        {
            PingInfo = new PingInfo();
        }
    }
}

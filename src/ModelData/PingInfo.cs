using System.Collections.Generic;
using ModelData.BasicTypes;

namespace ModelData
{
    /// <summary>
    /// The server's orders for measuring the ping to its game servers.
    /// </summary>
    public class PingInfo : ModelDataObject
    {
        /// <summary>
        /// Address to ping by server alias.
        /// </summary>
        public Dictionary<string, string> addresses = new Dictionary<string, string>();

        /// <summary>
        /// Seconds between two rounds of measuring.
        /// </summary>
        public int Frequency;

        /// <summary>
        /// Measures per server in a round.
        /// </summary>
        public int TryCount;

        /// <summary>
        /// Milliseconds a ping may take; a failed one counts as this long.
        /// </summary>
        public int MaxTimeOut;
    }
}

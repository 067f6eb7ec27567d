using ModelData.BasicTypes;

namespace ModelData
{
    /// <summary>
    /// The server's matchmaking settings, handed on to the matchmaking screens.
    /// </summary>
    public class MatchmakingSettings : ModelDataObject
    {
        /// <summary>
        /// The seconds to accept a found match.
        /// </summary>
        public int AcceptTime;

        /// <summary>
        /// Whether a running match left can be joined again, and the seconds to answer the offer.
        /// </summary>
        public bool IsReconnectSupport;
        public int ReconnectTime;

        /// <summary>
        /// The seconds to answer an invitation into a party.
        /// </summary>
        public int AcceptPartyTime;

        /// <summary>
        /// The seconds the tambur lasts and the seconds to pick a hero in it.
        /// </summary>
        public int TamburTime;
        public int TamburSelectHeroTime;
    }
}

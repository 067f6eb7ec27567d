using ModelData.BasicTypes;

namespace ModelData
{
    /// <summary>
    /// What the lord did with the marketing events, and his golden lamp.
    /// </summary>
    public class MarketingEventsInfo : ModelDataObject
    {
        public ViewedEvents ViewedEvents;

        /// <summary>
        /// When the golden lamp goes out, in seconds since 1970 (UTC); 0 when none burns.
        /// </summary>
        public int LampEndTime;

        /// <summary>
        /// Whether the lord has used the offer of cheaper heroes.
        /// </summary>
        public bool IsBuyHeroComplete;

        /// <summary>
        /// Whether the lord holds a ticket to the tournament.
        /// </summary>
        public bool HasTournamentTicket;

        public MarketingEventsInfo()
        {
            ViewedEvents = new ViewedEvents();
        }

        public MarketingEventsInfo(ModelDataObject owner, string name)
            : base(owner, name)
        {
            ViewedEvents = new ViewedEvents();
        }
    }
}

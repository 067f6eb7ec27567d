using ModelData.BasicTypes;

namespace ModelData
{
    /// <summary>
    /// What the lord did with the marketing events.
    /// </summary>
    public class MarketingEventsInfo : ModelDataObject
    {
        public ViewedEvents ViewedEvents;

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

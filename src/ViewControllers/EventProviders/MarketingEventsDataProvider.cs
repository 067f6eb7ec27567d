/*
 * Wraps the model's set of viewed marketing events: IsViewed asks whether an id is in it, and any
 * change the model reports on the set is passed on as ViewedEventsChanged.
 */
using System;
using ModelData;
using ModelData.BasicTypes;

namespace ViewControllers.EventProviders
{
    /// <summary>
    /// Which marketing events the lord has looked at, as the model tells.
    /// </summary>
    public class MarketingEventsDataProvider
    {
        private readonly ViewedEvents _viewedEvents;

        public MarketingEventsDataProvider(ViewedEvents viewedEvents)
        {
            _viewedEvents = viewedEvents;
            _viewedEvents.OnPropertiesChangeEvent += OnViewedEventsChanged;
        }

        public event Action ViewedEventsChanged;

        public bool IsViewed(string persistentId)
        {
            return _viewedEvents.Contains(persistentId);
        }

        /// <summary>
        /// The event carries no detail, so listeners ask IsViewed again.
        /// </summary>
        private void OnViewedEventsChanged(ModelDataObject viewedEvents)
        {
            if (ViewedEventsChanged != null)
                ViewedEventsChanged();
        }
    }
}

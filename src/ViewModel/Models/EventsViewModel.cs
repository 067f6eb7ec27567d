using System;
using System.Linq;
using ViewModel.Entities.MarketingEvents;
using ViewModel.Utils;

namespace ViewModel.Models
{
    /// <summary>
    /// The marketing events shown to the lord. <see cref="EventsChanged"/> is raised when the
    /// list or any event in it changes. The golden lamp, the premium account and the two gold
    /// purchases are always in the list, since the screen's widgets follow them from the start.
    /// </summary>
    public class EventsViewModel
    {
        public EventsViewModel()
        {
            Events = new NotifiesList<MarketingEvent>();
            Events.ListChanged += OnEventsListChanged;
            Events.Add(new GoldenLampEvent());
            Events.Add(new PremiumAccEvent());
            Events.Add(new BuySteamGoldEvent());
            Events.Add(new BuyGarrezaGoldEvent());
        }

        public event Action EventsChanged;

        public NotifiesList<MarketingEvent> Events { get; private set; }

        /// <summary>
        /// Up to this lord level new events open by themselves.
        /// </summary>
        public int AutoOpenLordLevel { get; set; }

        public GoldenLampEvent GoldenLampEvent
        {
            get { return Events.OfType<GoldenLampEvent>().FirstOrDefault(); }
        }

        public PremiumAccEvent PremiumAccEvent
        {
            get { return Events.OfType<PremiumAccEvent>().FirstOrDefault(); }
        }

        public BuySteamGoldEvent BuySteamGoldEvent
        {
            get { return Events.OfType<BuySteamGoldEvent>().FirstOrDefault(); }
        }

        public BuyGarrezaGoldEvent BuyGarrezaGoldEvent
        {
            get { return Events.OfType<BuyGarrezaGoldEvent>().FirstOrDefault(); }
        }

        private void OnEventsListChanged(object sender, NotifiesListChangedArgs<MarketingEvent> e)
        {
            foreach (MarketingEvent marketingEvent in e.RemovedItems)
                marketingEvent.Changed -= OnEventChanged;
            foreach (MarketingEvent marketingEvent in e.AddedItems)
                marketingEvent.Changed += OnEventChanged;
            EventHelper.Invoke(EventsChanged);
        }

        private void OnEventChanged()
        {
            EventHelper.Invoke(EventsChanged);
        }
    }
}

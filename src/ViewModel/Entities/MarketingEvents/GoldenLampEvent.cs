namespace ViewModel.Entities.MarketingEvents
{
    /// <summary>
    /// The golden lamp: for a while talents of a rarity can be unbound for free.
    /// </summary>
    public class GoldenLampEvent : MarketingEvent
    {
        private int _endTime;
        private string _lampIcon;
        private TalentRarity _unsoulboundRarity;

        /// <summary>
        /// The time (as the lord's current time) the lamp goes out.
        /// </summary>
        public int EndTime
        {
            get { return _endTime; }
            set { Set(ref _endTime, value); }
        }

        public string LampIcon
        {
            get { return _lampIcon; }
            set { Set(ref _lampIcon, value); }
        }

        /// <summary>
        /// The rarest talents the lamp unbinds.
        /// </summary>
        public TalentRarity UnsoulboundRarity
        {
            get { return _unsoulboundRarity; }
            set { Set(ref _unsoulboundRarity, value); }
        }
    }
}

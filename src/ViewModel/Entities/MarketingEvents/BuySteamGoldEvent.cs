using System.Collections.Generic;

namespace ViewModel.Entities.MarketingEvents
{
    /// <summary>
    /// The offer of gold bought through Steam.
    /// </summary>
    public class BuySteamGoldEvent : MarketingEvent
    {
        private SteamTransactionState _steamTransactionState;

        public BuySteamGoldEvent()
        {
            BuyItems = new List<SteamBuyItem>();
        }

        /// <summary>
        /// The state of the purchase under way.
        /// </summary>
        public SteamTransactionState SteamTransactionState
        {
            get { return _steamTransactionState; }
            set { Set(ref _steamTransactionState, value); }
        }

        public List<SteamBuyItem> BuyItems { get; private set; }
    }
}

using System.Collections.Generic;

namespace ViewModel.Entities.MarketingEvents
{
    /// <summary>
    /// The offer of gold bought through Garreza.
    /// </summary>
    public class BuyGarrezaGoldEvent : MarketingEvent
    {
        private GarrezaTransactionState _garrezaTransactionState;

        public BuyGarrezaGoldEvent()
        {
            BuyItems = new List<GarrezaBuyItem>();
        }

        /// <summary>
        /// The state of the purchase under way.
        /// </summary>
        public GarrezaTransactionState GarrezaTransactionState
        {
            get { return _garrezaTransactionState; }
            set { Set(ref _garrezaTransactionState, value); }
        }

        public List<GarrezaBuyItem> BuyItems { get; private set; }
    }
}

using System;
using ViewModel.Entities.MarketingEvents;

namespace ViewControllers.Controllers.MarketingEventsHandler
{
    /// <summary>
    /// Gold bought through Steam: one purchase at a time; its state, the timeouts included, is
    /// reported as it goes.
    /// </summary>
    public interface ISteamBilling
    {
        /// <summary>
        /// Raised when the purchase under way changes state.
        /// </summary>
        event Action<SteamTransactionState> StateChanged;

        /// <summary>
        /// Buys the gold item of the given id.
        /// </summary>
        void Buy(int itemId);
    }
}

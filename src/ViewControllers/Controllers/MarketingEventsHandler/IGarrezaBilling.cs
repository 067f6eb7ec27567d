using System;
using ViewModel.Entities.MarketingEvents;

namespace ViewControllers.Controllers.MarketingEventsHandler
{
    /// <summary>
    /// Gold bought through Garreza: one purchase at a time, its state reported as it goes.
    /// </summary>
    public interface IGarrezaBilling
    {
        /// <summary>
        /// Raised when the purchase under way changes state.
        /// </summary>
        event Action<GarrezaTransactionState> StateChanged;

        /// <summary>
        /// Raised when the account lacks the points to pay.
        /// </summary>
        event Action OnAPRefillRequired;

        event Action GarrezaAvailabilityChanged;

        bool IsGarrezaAvailable { get; }

        /// <summary>
        /// Buys the gold item of the given id.
        /// </summary>
        void Buy(int itemId);
    }
}

/*
 * Dialog for insufficient gold. When billing is online and the connection holds, the message gives
 * the required price and the lord's current gold, and Yes hands off to
 * BuyForGoldUtils.RefillBalance with the dispatcher and the events model. Otherwise it shows the
 * offline message with a single OK button captioned Cancel that does nothing.
 */
namespace FlashView.Windows.DialogStates
{
    using FlashView.Controls;
    using FlashView.Utils;
    using UILocalization;
    using ViewModel.Models;

    internal class RefillAccountDialogState : DialogState
    {
        private readonly EventsViewModel _events;
        private readonly IForceEventDispathcer _dispathcer;
        private readonly LordViewModel _lordViewModel;
        private readonly bool _BillingStatus;

        public RefillAccountDialogState(int requiredPrice, LordViewModel lordViewModel, EventsViewModel events, IForceEventDispathcer dispathcer) : base(GetText(requiredPrice, lordViewModel))
        {
            this._events = events;
            this._dispathcer = dispathcer;
            // Uses the same test as GetText, so the message and the buttons agree; it is evaluated
            // once, at construction.
            this._BillingStatus = (lordViewModel.BillingState == BillingState.Online) && !lordViewModel.IsConnectionLost;
            base.IsYesNoVisible = this._BillingStatus;
            base.IsOkVisible = !this._BillingStatus;
            this._lordViewModel = lordViewModel;
            base.YesText = TextResources.DialogWindowRefillAccountBtn;
            base.NoText = TextResources.DialogWindowCancel;
            base.OkText = TextResources.DialogWindowCancel;
        }

        public override void ProcessResult(bool success)
        {
            // The OK button also reports success, so the _BillingStatus check keeps the offline
            // button from starting a refill.
            if (success && this._BillingStatus)
            {
                BuyForGoldUtils.RefillBalance(this._dispathcer, this._lordViewModel, this._events);
            }
        }

        private static string GetText(int requiredPrice, LordViewModel lordViewModel)
        {
            if ((lordViewModel.BillingState == BillingState.Online) && !lordViewModel.IsConnectionLost)
            {
                // The price and the current gold are passed as format arguments 0 and 1; for
                // example, 500 and 120.
                return string.Format(TextResources.NotEnoughGold, requiredPrice, lordViewModel.Resources.Gold);
            }
            return TextResources.BillingOffline;
        }
    }
}

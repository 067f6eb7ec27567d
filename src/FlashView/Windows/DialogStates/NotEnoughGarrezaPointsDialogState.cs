/*
 * Dialog for a shortage of Garreza points. When Garreza billing is online and the connection
 * holds, it shows Yes/No buttons, and Yes opens the lord's GarrezaPayServer address with
 * Application.OpenURL. Otherwise it shows only an OK button captioned Cancel, which does nothing.
 */
namespace FlashView.Windows.DialogStates
{
    using UILocalization;
    using UnityEngine;
    using ViewModel.Models;

    internal class NotEnoughGarrezaPointsDialogState : DialogState
    {
        private readonly LordViewModel _lord;
        private readonly bool _BillingStatus;

        /// <summary>
        /// The message is chosen from lord.BillingState, while the buttons depend on
        /// GarrezaBillingState, so these two states can disagree.
        /// </summary>
        public NotEnoughGarrezaPointsDialogState(LordViewModel lord) : base(GetText(lord))
        {
            this._lord = lord;
            // Computed once here, so later billing or connection changes do not alter the buttons
            // or what Yes does.
            this._BillingStatus = (this._lord.GarrezaBillingState == BillingState.Online) && (!this._lord.IsConnectionLost);
            base.IsYesNoVisible = this._BillingStatus;
            base.IsOkVisible = !this._BillingStatus;
            base.YesText = TextResources.DialogWindowRefillAccountBtn;
            base.NoText = TextResources.DialogWindowCancel;
            base.OkText = TextResources.DialogWindowCancel;
        }

        public override void ProcessResult(bool success)
        {
            // The OK button also reports success, so checking _BillingStatus keeps the offline
            // button from opening the page.
            if (success && this._BillingStatus)
            {
                Application.OpenURL(this._lord.GarrezaPayServer);
            }
        }

        private static string GetText(LordViewModel lord)
        {
            if ((lord.BillingState == BillingState.Online) && !lord.IsConnectionLost)
            {
                return TextResources.NotEnoughGarrezaPoints;
            }
            return TextResources.BillingOffline;
        }
    }
}

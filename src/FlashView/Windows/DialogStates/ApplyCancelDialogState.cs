/*
 * Yes/no dialog whose buttons read Apply and Cancel; through YesNoDialogState, Apply runs
 * successAction and Cancel runs failAction.
 */
namespace FlashView.Windows.DialogStates
{
    using System;
    using UILocalization;

    internal class ApplyCancelDialogState : YesNoDialogState
    {
        public ApplyCancelDialogState(string messageText, Action successAction, Action failAction) : base(messageText, successAction, failAction)
        {
            base.YesText = TextResources.DialogWindowApply;
            base.NoText = TextResources.DialogWindowCancel;
        }
    }
}

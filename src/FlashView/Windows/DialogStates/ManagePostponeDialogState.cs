/*
 * Yes/no dialog whose buttons read Manage and Postpone, running successAction or failAction
 * through YesNoDialogState.
 */
namespace FlashView.Windows.DialogStates
{
    using System;
    using UILocalization;

    internal class ManagePostponeDialogState : YesNoDialogState
    {
        public ManagePostponeDialogState(string messageText, Action successAction, Action failAction) : base(messageText, successAction, failAction)
        {
            base.YesText = TextResources.DialogWindowManage;
            base.NoText = TextResources.DialogWindowPostPone;
        }
    }
}

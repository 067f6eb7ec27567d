/*
 * Single-button dialog with an exit caption whose button quits the application through
 * Application.Quit; DialogWindow does not close itself for this state.
 */
namespace FlashView.Windows.DialogStates
{
    using System;
    using UILocalization;
    using UnityEngine;

    internal class ExitDialogState : OkDialogState
    {
        public ExitDialogState(string messageText) : base(messageText, new Action(ExitDialogState.OnResult))
        {
            base.OkText = TextResources.DialogWindowExitBtn;
        }

        private static void OnResult()
        {
            Application.Quit();
        }
    }
}

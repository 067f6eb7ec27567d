/*
 * Single-button dialog with a reload caption whose button calls Application.Quit; DialogWindow
 * does not close itself for this state.
 */
namespace FlashView.Windows.DialogStates
{
    using System;
    using UILocalization;
    using UnityEngine;

    internal class ReloadDialogState : OkDialogState
    {
        public ReloadDialogState(string messageText) : base(messageText, new Action(ReloadDialogState.OnResult))
        {
            base.OkText = TextResources.DialogWindowReloadBtn;
        }

        private static void OnResult()
        {
            Application.Quit();
        }
    }
}

/*
 * Yes/no dialog offering to go to the library. Yes makes the forced dispatcher send an Open event
 * for NewHeroManageWindow, whose callback switches that window to its talents view.
 */
namespace FlashView.Windows.DialogStates
{
    using FlashView.Controls;
    using FlashView.Events;
    using UILocalization;

    internal class LibraryOverLimitDialogState : DialogState
    {
        private readonly IForceEventDispathcer _forceEventDispathcer;

        public LibraryOverLimitDialogState(IForceEventDispathcer forceEventDispathcer, string message) : base(message)
        {
            this._forceEventDispathcer = forceEventDispathcer;
            base.IsYesNoVisible = true;
            base.YesText = TextResources.DialogWindowGotoLibrary;
            base.NoText = TextResources.DialogWindowCancel;
        }

        public override void ProcessResult(bool success)
        {
            // A false result, from No or from closing the window, needs no action.
            if (success)
            {
                this._forceEventDispathcer.ForceDispatchEvent<WindowEvent<NewHeroManageWindow>>(new WindowEvent<NewHeroManageWindow>(WindowActionType.Open, delegate (NewHeroManageWindow w) {
                    w.SwitchToTalents();
                }));
            }
        }
    }
}

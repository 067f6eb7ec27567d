/*
 * Single-button dialog. Its constructors chain down to the three-argument form, which defaults the
 * caption to the standard OK text and the action to none. Any result, success or not, runs the
 * action if one was given.
 */
namespace FlashView.Windows.DialogStates
{
    using System;
    using UILocalization;

    internal class OkDialogState : DialogState
    {
        private readonly Action _resultAction;

        public OkDialogState(string messageText) : this(messageText, null)
        {
        }

        public OkDialogState(string messageText, Action resultAction) : this(messageText, TextResources.DialogWindowOkBtn, resultAction)
        {
        }

        public OkDialogState(string messageText, string okText, Action resultAction) : base(messageText)
        {
            this._resultAction = resultAction;
            base.IsOkVisible = true;
            base.OkText = okText;
        }

        public override void ProcessResult(bool success)
        {
            if (this._resultAction != null)
            {
                this._resultAction();
            }
        }
    }
}

/*
 * Two-button dialog that maps the result to one of two optional actions: true runs successAction,
 * false runs failAction, and a missing action is skipped.
 */
namespace FlashView.Windows.DialogStates
{
    using System;
    using UILocalization;

    internal class YesNoDialogState : DialogState
    {
        private readonly Action _successAction;
        private readonly Action _failAction;

        /// <summary>
        /// With only successAction given, No just closes the dialog.
        /// </summary>
        public YesNoDialogState(string messageText, Action successAction) : this(messageText, successAction, null)
        {
        }

        /// <summary>
        /// Splits one Action&lt;bool&gt; into two actions that pass true or false, so the callback
        /// learns which button was pressed; resultAction must not be null, or pressing either
        /// button throws.
        /// </summary>
        public YesNoDialogState(string messageText, Action<bool> resultAction) : this(messageText, delegate {
            resultAction(true);
        }, delegate {
            resultAction(false);
        })
        {
        }

        public YesNoDialogState(string messageText, Action successAction, Action failAction) : base(messageText)
        {
            base.YesText = TextResources.DialogWindowYesBtn;
            base.NoText = TextResources.DialogWindowNoBtn;
            base.IsYesNoVisible = true;
            this._successAction = successAction;
            this._failAction = failAction;
        }

        public void OnFail()
        {
            if (this._failAction != null)
            {
                this._failAction();
            }
        }

        public void OnSuccess()
        {
            if (this._successAction != null)
            {
                this._successAction();
            }
        }

        public override void ProcessResult(bool success)
        {
            if (success)
            {
                this.OnSuccess();
            }
            else
            {
                this.OnFail();
            }
        }
    }
}

/*
 * Describes a dialog for DialogWindow.Prepare: the message, the button captions and which button
 * set is shown. DialogWindow hands the button result back through ProcessResult.
 */
namespace FlashView.Windows.DialogStates
{
    internal abstract class DialogState
    {
        public DialogState(string messageText)
        {
            // Both button sets start hidden, and each subclass turns on the set it uses.
            this.IsYesNoVisible = false;
            this.IsOkVisible = false;
            this.MessageText = messageText;
        }

        public abstract void ProcessResult(bool success);

        public string MessageText { get; protected set; }

        public string OkText { get; protected set; }

        public bool IsOkVisible { get; protected set; }

        public string YesText { get; protected set; }

        public string NoText { get; protected set; }

        public bool IsYesNoVisible { get; protected set; }
    }
}

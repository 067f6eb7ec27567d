/*
 * Modal message box driven by a DialogState. Prepare copies the state's message, captions and
 * button visibility into the controls, and the Text setter resizes the frame to fit the message.
 * Yes and OK report success, while No and the public Close report failure. The private Close
 * clears the state first, closes the window unless the state is a reload or exit dialog, and then
 * calls ProcessResult. Layout centres the window within the height minus YOffSet.
 */
namespace FlashView.Windows
{
    using Flash;
    using Flash.Controls;
    using FlashView.Windows.DialogStates;
    using CydeRa;
    using System;
    using UILocalization;

    internal sealed class DialogWindow : GameScreenWindow, ITopMostWindow
    {
        [Bind("back")]
        private readonly Control _backFrame;
        [Bind("ok_btn")]
        private readonly TextButton _btnOk;
        [Bind("no_btn")]
        private readonly TextButton _btnNo;
        [Bind("yes_btn")]
        private readonly TextButton _btnYes;
        [Bind("dialog_txt")]
        private readonly TextField _dialogText;
        [Bind("title")]
        private readonly TextField _txtTitle;
        /// <summary>
        /// Space between the bottom of the buttons and the bottom of the frame as laid out in the
        /// clip. Init measures it, and RescaleDialogWindow uses it both above and below the
        /// buttons.
        /// </summary>
        private float _afterButtonsGap;
        private DialogState _state;

        public DialogWindow()
        {
            this._btnOk = new TextButton();
            this._btnYes = new TextButton();
            this._btnNo = new TextButton();
            this._dialogText = new TextField();
            this._backFrame = new Control();
            this._txtTitle = new TextField();
            base.Visible = false;
            this._btnYes.Click += new EventHandler<MouseEvent>(this.OnSuccess);
            this._btnOk.Click += new EventHandler<MouseEvent>(this.OnSuccess);
            this._btnNo.Click += new EventHandler<MouseEvent>(this.OnFail);
        }

        /// <summary>
        /// Closing from outside counts as a failure, so a yes/no dialog closed by other code runs
        /// its fail action.
        /// </summary>
        public override void Close()
        {
            this.Close(false);
        }

        public void Prepare(DialogState state)
        {
            // A null state is only logged; the window keeps its previous state, text and buttons.
            if (state == null)
            {
                CLI.Error("State can't be null");
            }
            else
            {
                this._state = state;
                this.Text = this._state.MessageText;
                this._btnOk.Visible = this._state.IsOkVisible;
                this._btnYes.Visible = this._state.IsYesNoVisible;
                this._btnNo.Visible = this._state.IsYesNoVisible;
                this._btnOk.Text = this._state.OkText;
                this._btnYes.Text = this._state.YesText;
                this._btnNo.Text = this._state.NoText;
            }
        }

        private void RescaleDialogWindow()
        {
            // Places the buttons one gap below the bottom of the text and makes the frame end one
            // gap below the buttons. Example: text at Y 40 with height 60 and a gap of 20 puts the
            // buttons at 120; with button height 30 the frame height becomes 170.
            this._btnOk.Y = (this._dialogText.Y + this._dialogText.Height) + this._afterButtonsGap;
            this._btnNo.Y = this._btnOk.Y;
            this._btnYes.Y = this._btnOk.Y;
            this._backFrame.Height = (this._btnOk.Y + this._btnOk.Height) + this._afterButtonsGap;
        }

        protected override void Init()
        {
            base.Init();
            this._dialogText.AutoHeight = true;
            this._dialogText.MultiLine = true;
            this._txtTitle.Text = TextResources.DialogWindowTitle;
            // Setting Text calls RescaleDialogWindow, which needs this gap; a Prepare before Init
            // would lay out with a gap of zero.
            this._afterButtonsGap = this._backFrame.Height - (this._btnOk.Y + this._btnOk.Height);
        }

        protected override void OnLayout(int width, int height)
        {
            base.OnLayout(width, height);
            this.X = (width - this.Width) / 2f;
            // The window is centred in the height minus YOffSet, not in the full height.
            this.Y = ((height - this.YOffSet) - this.Height) / 2f;
        }

        private void OnFail(object sender, MouseEvent e)
        {
            this.Close(false);
        }

        private void OnSuccess(object sender, MouseEvent e)
        {
            this.Close(true);
        }

        private void Close(bool success)
        {
            // The state is cleared before ProcessResult, so a second click or Close finds null and
            // does not process it again. An action that calls Prepare with a new state therefore
            // keeps that new state.
            DialogState state = this._state;
            this._state = null;
            // Reload and exit dialogs stay on screen; their action quits the application.
            if (!(state is ReloadDialogState) && !(state is ExitDialogState))
            {
                base.Close();
            }
            if (state != null)
            {
                state.ProcessResult(success);
            }
        }

        public float YOffSet { private get; set; }

        public string Text
        {
            get
            {
                return this._dialogText.Text;
            }
            set
            {
                this._dialogText.Text = string.Empty;
                this._dialogText.SetFormatedText(value);
                // The resize depends on AutoHeight and MultiLine, which Init turns on, to give the
                // text field its new height.
                this.RescaleDialogWindow();
            }
        }
    }
}

/*
 * Builds the screen shown while the player waits in the login queue. Init creates a WindowManager
 * over this widget, the overlay and the dialog panel, and wires the exit button to quit the
 * application. OnLayout places the exit button in the bottom-right corner and the queue control at
 * the bottom centre. Queue figures are passed straight to the queue control. Errors become dialog
 * events: fatal ones open an exit dialog at alarm priority, and other errors open an OK dialog.
 */
namespace FlashView.Dispatchers
{
    using System.Collections.Generic;
    using Flash;
    using Flash.Controls;
    using FlashView.Events;
    using FlashView.Widgets;
    using FlashView.Windows;
    using FlashView.Windows.DialogStates;
    using FlashView.WindowManager;
    using UILocalization;
    using UnityEngine;
    using ViewModel;

    [Root]
    internal class QueueForLogin : Widget, IQueueForLoginDispatcher
    {
        [Bind("login_queue_mc")]
        private readonly QueueControl _queueControl = new QueueControl();

        [Bind("out_btn")]
        private readonly TextButton _btnExit = new TextButton();

        [Bind("dialog_pnl")]
        private readonly DialogWindow _dialog = new DialogWindow();

        [Bind("opaque_mc")]
        private readonly NonClickableWidget _transparent = new NonClickableWidget();

        protected override void Init()
        {
            base.Init();

            // The manager gets this widget, the overlay, the dialog panel and two empty lists; the
            // instance is not stored in a field.
            new WindowManager(this, _transparent, _dialog, new List<DisplayObject>(), new List<DisplayObject>());

            _btnExit.Text = TextResources.LoginScreen_ExitButton;
            _btnExit.Click += (s, a) => Application.Quit();
        }

        protected override void OnLayout(int width, int height)
        {
            // Keeps a 10 pixel margin from the right and bottom edges; for example, a width of
            // 1280 and a button width of 120 give X = 1150.
            _btnExit.X = width - _btnExit.Width - 10;
            _btnExit.Y = height - _btnExit.Height - 10;

            // Puts the queue control's origin at the bottom centre; a 1280x720 layout gives (640,
            // 720).
            _queueControl.Y = height;
            _queueControl.X = width / 2;
        }

        /// <summary>
        /// Both values are passed on unchanged, so the queue control decides what units the time
        /// uses.
        /// </summary>
        public void SetQueueCountAndTime(int count, int time)
        {
            _queueControl.SetQueueCountAndTime(count, time);
        }

        /// <summary>
        /// The exit button and the queue control always get the same visibility value.
        /// </summary>
        public void SetInfoElementsVisibility(bool isVisible)
        {
            if (_btnExit != null)
            {
                _btnExit.Visible = isVisible;
            }

            if (_queueControl != null)
            {
                _queueControl.Visible = isVisible;
            }
        }

        public void ShowError(string errorText, bool isFatalError)
        {
            // Fatal errors get an exit dialog at alarm priority; any other error gets a plain OK
            // dialog at important priority.
            if (isFatalError)
            {
                this.DispatchEvent(new ShowDialogEvent(new ExitDialogState(errorText), WindowPriority.ALARM));
            }
            else
            {
                this.DispatchEvent(new ShowDialogEvent(new OkDialogState(errorText), WindowPriority.Important));
            }
        }
    }
}

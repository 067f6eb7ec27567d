/*
 * Window-stack entry for the shared dialog window: it pairs that window with the dialog state to
 * show and the priority used when queuing top-most windows. Prepare loads the state into the
 * window, and the window manager calls it right after pushing the context.
 */
using FlashView.Windows;
using FlashView.Windows.DialogStates;

namespace FlashView.WindowManager
{
    class DialogWindowContext : IWindowContext
    {
        private readonly DialogState _dialogState;
        private readonly DialogWindow _dialogWindow;

        public DialogWindowContext(DialogWindow dialogWindow, DialogState dialogState, WindowPriority priority)
        {
            _dialogWindow = dialogWindow;
            _dialogState = dialogState;
            Priority = priority;
        }

        public WindowPriority Priority { get; private set; }
        public GameScreenWindow Window
        {
            get
            {
                return _dialogWindow;
            }
        }

        /// <summary>
        /// Never forced, so the dialog cannot open over a top-most window unless the dialog window
        /// is top-most itself.
        /// </summary>
        public bool ForceAppeareance
        {
            get
            {
                return false;
            }
        }

        public void Prepare()
        {
            _dialogWindow.Prepare(_dialogState);
        }
    }
}

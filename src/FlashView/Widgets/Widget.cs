/*
 * Base for screen widgets: records the starting position and lays the widget out once at Init and
 * again on each resolution change, centering it horizontally by default. Helpers let a widget hide
 * itself and raise dialog requests as events.
 */
using Flash;
using Flash.Controls;
using FlashView.WindowManager;
using FlashView.Windows.DialogStates;

namespace FlashView.Widgets
{
    abstract internal class Widget : Control
    {
        /// <summary>
        /// Stays false until Init finishes, so resolution events that arrive earlier trigger no
        /// layout.
        /// </summary>
        bool _isStarted;

        protected Widget()
        {
           
        }

        public float InitialPositionX { get; private set; }

        public float InitialPositionY { get; private set; }

        protected override void Init()
        {
            // Captured before the first layout moves the widget.
            InitialPositionX = X;
            InitialPositionY = Y;

            UniFlashPlayer.ResolutionChanged += UniFlashPlayerResolutionChanged;

            base.Init();
            OnLayout(UnityEngine.Screen.width, UnityEngine.Screen.height);
            _isStarted = true;
        }

        void UniFlashPlayerResolutionChanged(object sender, ResolutionEventArgs e)
        {
            
            if (_isStarted)
            {
                OnLayout(e.Width, e.Height);
            }
        }

        /// <summary>
        /// Centers on the current screen width, e.g. screen width 1920 and widget width 800 give X
        /// = 560; subclasses override for other layouts.
        /// </summary>
        protected virtual void OnLayout(int width, int height)
        {
            X = (UnityEngine.Screen.width - Width) / 2.0f;
        }

        public virtual void Close()
        {
            Visible = false;
        }

        /// <summary>
        /// Raises a ShowDialogEvent; a listener for it, such as the window manager's ShowDialog,
        /// wraps it in a dialog window context.
        /// </summary>
        protected void ShowDialog(DialogState dialogState, WindowPriority priority)
        {
            DispatchEvent(new Events.ShowDialogEvent(dialogState, priority));
        }

        protected void ShowDialog(DialogState dialogState)
        {
            ShowDialog(dialogState, WindowPriority.General);
        }
    }
}

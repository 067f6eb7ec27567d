/*
 * Window-stack entry for a registered window: it holds the window, its queuing priority, an
 * optional preparation callback and whether it may open over a top-most window. Prepare runs the
 * callback and does nothing when none was given.
 */
using System;
using FlashView.Windows;

namespace FlashView.WindowManager
{
    class GeneralWindowContext : IWindowContext
    {
        private readonly Action _prepareAction;

        public GeneralWindowContext(GameScreenWindow gameScreenWindow, WindowPriority priority, Action prepareAction, bool forceOpen)
        {
            Priority = priority;
            Window = gameScreenWindow;
            _prepareAction = prepareAction;
            ForceAppeareance = forceOpen;
        }

        public WindowPriority Priority { get; private set; }
        public GameScreenWindow Window { get; private set; }
        /// <summary>
        /// When true, OpenWindowContext lets this window open even though a top-most window is
        /// showing.
        /// </summary>
        public bool ForceAppeareance { get; private set; }

        public void Prepare()
        {
            if (_prepareAction != null)
            {
                _prepareAction();
            }
        }
    }
}

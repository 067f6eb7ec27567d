/*
 * Tracks open game windows on a stack and keeps the display order of windows, the opaque layer and
 * upper widgets in step. Window, dialog and close-context events on the root enter through
 * WindowEventHandler, ShowDialog and OnCloseWindowContext and end in OpenWindowContext or one of
 * the two CloseWindow overloads. Opening a normal window closes every window on the stack;
 * top-most windows are also queued in a priority-sorted list so a lower-priority one waits until
 * higher ones close. Completed opens and closes end with UpdateOpaqueOrder, and virtual hooks let
 * subclasses react to openings, removals and new top windows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Flash;
using FlashView.Controls;
using FlashView.DragNDrop;
using FlashView.Events;
using FlashView.Animations;
using FlashView.Windows;
using Render;
using Lobby.Configs;
using Flash.Utils;
using FlashView.Widgets;
using FlashView.Windows.DialogStates;

namespace FlashView.WindowManager
{
    class WindowManager
    {
        private readonly DisplayObjectContainer _mainContainer;
        private readonly DialogWindow _dialogWindow;
        private readonly NonClickableWidget _opaqueLayer;
        private readonly List<DisplayObject> _upperWidgets;
        private readonly List<DisplayObject> _upperTopMost;

        /// <summary>
        /// Maps a window's runtime type to its instance; filled once from the root's direct
        /// children, so only those windows can be opened by type.
        /// </summary>
        private readonly Dictionary<Type, GameScreenWindow> _windowTypeDictionary = new Dictionary<Type, GameScreenWindow>();
        /// <summary>
        /// Open windows with the current top at Peek; a related window sits directly beneath the
        /// window that brought it.
        /// </summary>
        private readonly Stack<IWindowContext> _windowsStack = new Stack<IWindowContext>();
        /// <summary>
        /// Top-most contexts sorted by ascending priority; Last is the one that should be showing,
        /// and entries stay here while hidden behind a higher one until they are closed.
        /// </summary>
        private readonly List<IWindowContext> _topMostWindows = new List<IWindowContext>();

        /// <summary>
        /// Window to reopen after the window opened with a back target is closed.
        /// </summary>
        private IWindowContext BackWindowContext { get; set; }

        /// <summary>
        /// ClosedByUser after a user close and at the start of each open; ReplacedByOterWindow
        /// while an open displaces other windows.
        /// </summary>
        private WindowCloseReason _lastCloseReason;

        public WindowManager(MovieClip root, NonClickableWidget opaqueLayer, DialogWindow dialogWindow, List<DisplayObject> upperWidgets, List<DisplayObject> upperTopMost)
        {
            _mainContainer = root;

            RegisterWindows(root);

            root.AddEventListener<WindowEvent>(WindowEventHandler);
            root.AddEventListener<ShowDialogEvent>(ShowDialog);
            root.AddEventListener<CloseWindowContext>(OnCloseWindowContext);

            _dialogWindow = dialogWindow;
            _opaqueLayer = opaqueLayer;
            _upperWidgets = upperWidgets;
            _upperTopMost = upperTopMost;
        }

        private void RegisterWindows(MovieClip root)
        {
            foreach (var child in root.Children)
            {
                if (child.DisplayObject is GameScreenWindow)
                {
                    var window = (GameScreenWindow)child.DisplayObject;
                    _windowTypeDictionary[window.GetType()] = window;
                }
            }
        }

        public virtual void EcsPressed()
        {
            // With nothing open, Esc opens the Esc menu, which must be a registered window;
            // otherwise the top window handles Esc itself.
            if (_windowsStack.Count == 0)
            {    
                OpenWindowContext(new GeneralWindowContext(_windowTypeDictionary[typeof(EscMenuWindow)], WindowPriority.General, null, false));
            }
            else
            {
                GameScreenWindow window = _windowsStack.Peek().Window;
                Unity.Components.SoundsManager.Sound.PlayUI("UiClose");
                window.CloseOnEsc();
            }
        }

        public bool HasTopMost()
        {
            // True when top-most windows are queued and the window on top of the stack is
            // top-most.
            return _topMostWindows.Count != 0 && _windowsStack.Peek().Window is ITopMostWindow;
        }

        private void ShowDialog(ShowDialogEvent ev)
        {
            var context = new DialogWindowContext(_dialogWindow, ev.DialogState, ev.WindowPriority);
            // The context is stored on the event so the sender can later close this exact dialog
            // through a CloseWindowContext event.
            ev.Context = context;

            OpenWindowContext(context);
        }

        public bool HasOpenWindows
        {
            get
            {
                // E.g. when opening B closes A, the stack is empty for a moment but the reason is
                // ReplacedByOterWindow, so this stays true.
                return _windowsStack.Count > 0 || _lastCloseReason != WindowCloseReason.ClosedByUser;
            }
        }

        protected virtual void WindowEventHandler(WindowEvent ev)
        {
            // Stopped even for unregistered window types, which are then ignored.
            ev.StopPropagation();

            if (!_windowTypeDictionary.ContainsKey(ev.WindowType))
            {
                return;
            }

            var window = _windowTypeDictionary[ev.WindowType];
            // The prepare action is deferred; it runs with the resolved window only when the
            // context is pushed.
            var windowContext = new GeneralWindowContext(window, ev.WindowPriority, () => ev.DoPrepareAction(window), ev.ForceOpen);

            if (window == null)
            {
                return;
            }

            switch (ev.WindowActionType)
            {
                case WindowActionType.Switch:
                    // Switch toggles on the window's current visibility.
                    if (window.Visible)
                    {
                        _lastCloseReason = WindowCloseReason.ClosedByUser;
                        CloseWindow(window);
                    }
                    else
                    {
                        OpenWindowContext(windowContext);
                    }
                    break;
                case WindowActionType.Close:
                    _lastCloseReason = WindowCloseReason.ClosedByUser;
                    CloseWindow(window);
                    // After a user close, the back window recorded by the last Open is reopened,
                    // unless the closed window is top-most; the options window is reopened past
                    // that rule.
                    if (BackWindowContext != null)
                    {
                        if (!(window is ITopMostWindow) || window is OptionsWindow)
                        {
                            var context = BackWindowContext;
                            BackWindowContext = null;
                            OpenWindowContext(context);
                        }
                    }
                    break;
                case WindowActionType.Open:
                    // The back target, if given, must be registered; an Open without one clears
                    // any earlier target.
                    BackWindowContext = ev.BackWindow != null ? new GeneralWindowContext(_windowTypeDictionary[ev.BackWindow], WindowPriority.General, null, false) : null;
                    OpenWindowContext(windowContext);
                    break;
            }
        }

        private void CloseWindow(GameScreenWindow window)
        {
            OnStartClosingWindow();
            
            // Drops the most recent top-most entry for this window; when there is none, nothing is
            // removed.
            _topMostWindows.Remove(_topMostWindows.LastOrDefault(con => con.Window == window));

            bool isNewTopWindow = _windowsStack.Any(windowContext => windowContext.Window == window);
            // A window that is not on the stack only leaves the top-most list; no hooks, animation
            // or reordering follow.
            if (!isNewTopWindow)
            {
                return;
            }

            GameScreenWindow topWindow;
            // Pops and closes every window above the target, then the target; e.g. stack A, B, C
            // with C on top and B closed pops C then B, leaving A on top.
            do
            {
                topWindow = _windowsStack.Peek().Window;
                _windowsStack.Pop();
                CloseWindowFromStack(topWindow);
            } while (topWindow != window);

            FinishClosingWindow(true);
        }

        /// <summary>
        /// Closes exactly one context while leaving contexts above it open, as used for dialogs
        /// closed through their stored context.
        /// </summary>
        private void CloseWindow(IWindowContext context)
        {
            if (context == null)
            {
                return;
            }

            OnStartClosingWindow();

            _topMostWindows.Remove(context);

            if (!_windowsStack.Contains(context))
            {
                return;
            }

            List<IWindowContext> toRestore = new List<IWindowContext>(2);

            IWindowContext popedContext = null;
            // Contexts above the target are set aside in pop order and pushed back afterwards;
            // e.g. stack A, B, C closing B sets C aside, pops B, then pushes C, giving A, C.
            while (popedContext != context)
            {
                if (popedContext != null)
                {
                    toRestore.Add(popedContext);
                }

                popedContext = _windowsStack.Peek();
                _windowsStack.Pop();
            }

            foreach (var c in toRestore)
            {
                _windowsStack.Push(c);
            }

            // Only the target window gets the removal hook, fade-out and OnClosed; set-aside
            // windows stay as they were.
            CloseWindowFromStack(context.Window);

            // The top window changed only when nothing had been above the target.
            bool isNewTopWindow = toRestore.Count == 0;
            FinishClosingWindow(isNewTopWindow);
        }

        private void FinishClosingWindow(bool isNewTopWindow)
        {
            var newTopWindow = _windowsStack.Count == 0 ? null : _windowsStack.Peek().Window;
            // Subclasses hear about a new top only when the close actually changed it.
            if (newTopWindow != null && isNewTopWindow)
            {
                OnNewTopWindowAfterClose(newTopWindow);
            }

            // If top-most windows are still queued and none is on top, the highest-priority one is
            // shown again.
            if (_topMostWindows.Count != 0 && (newTopWindow == null || !(newTopWindow is ITopMostWindow)))
            {
                OpenWindowContext(_topMostWindows.Last());
            }

            UpdateOpaqueOrder();
        }

        /// <summary>
        /// Unlike CloseWindow, it neither reports a new top window nor reopens queued top-most
        /// windows, since the queue is emptied.
        /// </summary>
        public void CloseAllWindows()
        {
            _lastCloseReason = WindowCloseReason.ClosedByUser;
            OnStartClosingWindow();
            while (_windowsStack.Count > 0)
            {
                GameScreenWindow topWindow = _windowsStack.Peek().Window;
                _windowsStack.Pop();
                CloseWindowFromStack(topWindow);
            }

            _topMostWindows.Clear();
            UpdateOpaqueOrder();
        }

        private void CloseWindowFromStack(GameScreenWindow topWindow)
        {
            // The hook runs before the fade-out and the window's own OnClosed.
            OnRemovedWindowFromStack(topWindow);
            AnimateClose(topWindow);
            topWindow.OnClosed();
        }

        private void OnCloseWindowContext(CloseWindowContext evt)
        {
            CloseWindow(evt.Context);
        }

        protected virtual void OnStartClosingWindow()
        {
 
        }

        protected virtual void OnNewTopWindowAfterClose(GameScreenWindow newTopWindow)
        {
           
        }

        protected virtual void OnRemovedWindowFromStack(GameScreenWindow topWindow)
        {      
            
        }

        static private void AnimateOpen(GameScreenWindow window)
        {
            GeneralAnimations.FadeIn(window, 0.15f, null, window.CloseOpenAnimationContext);
            window.Visible = true;
        }

        static private void AnimateClose(GameScreenWindow window)
        {
            // Made visible first so the fade-out can be seen; the completion callback hides it.
            window.Visible = true;
            GeneralAnimations.FadeOut(window, 0.15f, f => f.Visible = false, window.CloseOpenAnimationContext);
        }

        private void OpenWindowContext(IWindowContext windowContext)
        {       
            if (windowContext == null || windowContext.Window == null)
            {
                return;
            }

            GameScreenWindow window = windowContext.Window;
            GameScreenWindow topWindow = _windowsStack.Count == 0 ? null : _windowsStack.Peek().Window;

            // A normal window cannot cover a top-most one unless its context forces it.
            if (!(window is ITopMostWindow) && topWindow is ITopMostWindow && !windowContext.ForceAppeareance)
            {
                return;
            }

            _lastCloseReason = WindowCloseReason.ClosedByUser;
            // A top-most context already in the list, such as one reopened from the queue, skips
            // insertion.
            if (window is ITopMostWindow && !_topMostWindows.Contains(windowContext))
            {
                bool placeOnTop = AddTopMostWindowToList(windowContext);
                // A lower-priority top-most window stays queued and hidden until higher ones
                // close.
                if (!placeOnTop)
                {
                    return;
                }

                if (topWindow is ITopMostWindow)
                {
                    // The displaced top-most window is hidden and popped without close animation
                    // or OnClosed, and its entry stays in the list so it can return later.
                    topWindow.Visible = false;
                    _windowsStack.Pop();
                    _lastCloseReason = WindowCloseReason.ReplacedByOterWindow;
                    OnRemovedWindowFromStack(topWindow);
                    topWindow = _windowsStack.Count == 0 ? null : _windowsStack.Peek().Window;
                }
            }

            // A normal window closes every window on the stack, one top window per CloseWindow
            // call, so normal windows replace each other; a top-most window opens above them
            // instead.
            if (topWindow != null && !(window is ITopMostWindow))
            {
                while (topWindow != null)
                {
                    _lastCloseReason = WindowCloseReason.ReplacedByOterWindow;
                    CloseWindow(topWindow);
                    topWindow = _windowsStack.Count == 0 ? null : _windowsStack.Peek().Window;
                }
            }       

            window.Visible = true;
            window.Stage.Focus = window;
            Unity.Components.SoundsManager.Sound.PlayUI("UiOpenBig");

            // A registered related window is shown and pushed just beneath the window, with
            // General priority and no preparation.
            if (window.RelatedWindow != null && _windowTypeDictionary.ContainsKey(window.RelatedWindow))
            {
                GameScreenWindow relatedWindow = _windowTypeDictionary[window.RelatedWindow];
                if (relatedWindow != null)
                {
                    relatedWindow.Visible = true;
                    _windowsStack.Push(new GeneralWindowContext(relatedWindow, WindowPriority.General, null, false));
                }
            }
      
            _windowsStack.Push(windowContext);
            // Prepare runs after the push, so preparation sees the window as the top of the stack.
            windowContext.Prepare();

            UpdateOpaqueOrder();
            AnimateOpen(window);
            OnWindowOpened(window);
            window.OnOpened();
        }
       
        protected virtual void OnWindowOpened(GameScreenWindow window)
        {

        }

        /// <summary>
        /// Inserts before the first entry of equal or higher priority and reports whether it landed
        /// at the end. E.g. priorities P1, P3 and a new P3: index 1, inserted before the old P3,
        /// returns false; a new P4 goes to index 2, equal to Count, and returns true; an empty list
        /// returns true.
        /// </summary>
        private bool AddTopMostWindowToList(IWindowContext windowContext)
        {
            int index = 0;
            for (int i = 0; i < _topMostWindows.Count + 1; i++)
            {
                index = i;
                if (_topMostWindows.Count <= i)
                {
                    break;
                }

                IWindowContext context = _topMostWindows[i];
                if (windowContext.Priority <= context.Priority)
                {
                    break;
                }
            }
            
            bool needWindowOnTop = index == _topMostWindows.Count;
            _topMostWindows.Insert(index, windowContext);

            return needWindowOnTop;
        }

        protected virtual void UpdateOpaqueOrder()
        {
            // Any drag in progress is ended whenever the window set changes.
            if (DnDController.IsDragging)
            {
                DnDController.EndDrag();
            }

            // With no windows open, the opaque layer is hidden and a frozen scene is resumed.
            if (_windowsStack.Count == 0)
            {
                if (Config.NonClickableWidget)
                {
                    _opaqueLayer.Visible = false;
                }

                if (UniFlashPlayer.FreezeScene)
                {
                    UniFlashPlayer.FreezeScene = false;
                }
                
                return;
            }

            if (Config.NonClickableWidget)
            {
                _opaqueLayer.Visible = true;
            }
            // At graphics level 1 or lower the scene is frozen while a window is open.
            if (PerformanceController.GraphicsLevel <= 1)
            {
                UniFlashPlayer.FreezeScene = true;
            }

            GameScreenWindow topWindow = _windowsStack.Peek().Window;
           
            if (Config.NonClickableWidget)
            {
                // For a top-most window, or one that asks for it, the layer is raised and the
                // window then placed above it, so the layer sits right beneath the window;
                // otherwise the layer goes to the bottom and upper widgets are raised above it.
                bool putOpaqueLayerOnTop = topWindow is ITopMostWindow || topWindow.PutOpaqueLayerRightBeneath;
                if (putOpaqueLayerOnTop)
                {
                    PlaceObjectOnTop(_opaqueLayer);
                }
                else
                {
                    PlaceObjectOnBottom(_opaqueLayer);
                    PlaceUpperWidgets();
                }
            }
            
            PlaceObjectOnTop(topWindow);

            // Upper top-most objects are raised last, so they end above the top window.
            PlaceUpperTopMost();
        }

        private void PlaceUpperTopMost()
        {
            foreach (DisplayObject displayObject in _upperTopMost)
            {
                PlaceObjectOnTop(displayObject);
            }
        }

        private void PlaceUpperWidgets()
        {
            foreach (var displayObject in _upperWidgets)
            {
                PlaceObjectOnTop(displayObject);
            }
        }

        protected void PlaceObjectOnTop(DisplayObject displayObject)
        {
            // The last child index is drawn above all siblings.
            _mainContainer.SetChildIndex(displayObject, _mainContainer.NumChildren - 1);
        }

        private void PlaceObjectOnBottom(DisplayObject displayObject)
        {
            _mainContainer.SetChildIndex(displayObject, 0);
        }
    }
}

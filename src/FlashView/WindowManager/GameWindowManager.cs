/*
 * Extends the window manager with game-screen behaviour: it shows and hides the context menu,
 * enables zoom buttons only when no window is open, and keeps the main panel in step with the
 * window stack. A window whose PanelToOpen is non-zero shows that panel on opening; removing one
 * restores the user's panel and sets _isConcomitantPanelUsed, which lets the next top window
 * reapply its own panel. Each close starts by clearing the flag, and the base class then calls the
 * removal hook before the new-top hook.
 */
using System;
using Flash;
using FlashView.Events;
using FlashView.Screens;
using FlashView.Controls;
using FlashView.Widgets;
using FlashView.Windows;
using Flash.Utils;
using FlashView.DragNDrop;
using ViewModel.Models;
using ViewModel.Entities.Friends;
using ViewModel.Entities.Guild;
using Lobby.Configs;

namespace FlashView.WindowManager
{
    class GameWindowManager : WindowManager
    {
        private readonly MainWidget _mainWidget;
        private readonly ContextMenu _contextMenu;
        private readonly MainPanelController _mainPanelController;

        /// <summary>
        /// True when, during the current close, a removed window had its own panel, so the window
        /// now on top must reapply its panel.
        /// </summary>
        private bool _isConcomitantPanelUsed;

        public event Action<GameScreenWindow> WindowOpened;
        public event Action<GameScreenWindow> WindowClosed;

        public GameWindowManager(MovieClip root, NonClickableWidget opaqueLayer, DialogWindow dialogWindow, System.Collections.Generic.List<DisplayObject> upperWidgets, System.Collections.Generic.List<DisplayObject> upperTopMost, MainWidget mainWidget, ContextMenu contextMenu, MainPanelController mainPanelController)
            : base(root, opaqueLayer, dialogWindow, upperWidgets, upperTopMost)
        {
            _mainWidget = mainWidget;
            _contextMenu = contextMenu;
            _mainPanelController = mainPanelController;
            root.AddEventListener<ContextMenuEvent>(ShowContextMenu);
        }

        private void ShowContextMenu(ContextMenuEvent evt)
        {
            // A null or empty item list opens no menu.
            if (evt.ContextMenuList == null || evt.ContextMenuList.Count == 0)
            {
                return;
            }
            
            _contextMenu.SetMenuItems(evt.ContextMenuList, evt.CloseContextMenuAction);
           
            _contextMenu.Visible = true;
            // Raised above all other children of the root so the menu is drawn over windows.
            PlaceObjectOnTop(_contextMenu);
        }

        public override void EcsPressed()
        {
            // Esc and any window event first dismiss an open context menu.
            _contextMenu.Visible = false;
            base.EcsPressed();
        }

        protected override void WindowEventHandler(WindowEvent ev)
        {
            _contextMenu.Visible = false;
            base.WindowEventHandler(ev);
        }

        protected override void UpdateOpaqueOrder()
        {
            // HasOpenWindows also covers the moment a window is being replaced, so zoom buttons
            // stay disabled through a swap.
            _mainWidget.EnableZoomButtons(!HasOpenWindows);
            base.UpdateOpaqueOrder();
        }

        protected override void OnStartClosingWindow()
        {
            _isConcomitantPanelUsed = false;
        }

        protected override void OnNewTopWindowAfterClose(GameScreenWindow newTopWindow)
        {
            // E.g. a window with its own panel closes and leaves another panel-owning window on
            // top: RestorePanel ran during removal, then this shows the new top window's panel.
            if (newTopWindow.PanelToOpen != 0 && _isConcomitantPanelUsed)
            {
                _mainPanelController.ShowPanel(newTopWindow.PanelToOpen);
            }

            _mainPanelController.SetPanelState(newTopWindow.PanelState);
        }

        protected override void OnRemovedWindowFromStack(GameScreenWindow topWindow)
        {                     
            if (topWindow.PanelToOpen != 0)
            {
                _mainPanelController.RestorePanel();
                _isConcomitantPanelUsed = true;
            }

            // Panel state returns to Default on every removal; the open and new-top hooks set it
            // from the window again.
            _mainPanelController.SetPanelState(ViewEntities.PanelState.Default);

            EventHelper.Invoke(WindowClosed, topWindow);
        }

        protected override void OnWindowOpened(GameScreenWindow window)
        {       
            if (window.PanelToOpen != 0)
            {
                _mainPanelController.ShowPanel(window.PanelToOpen);
            }

            _mainPanelController.SetPanelState(window.PanelState);
            
            EventHelper.Invoke(WindowOpened, window);
        }
    }
}

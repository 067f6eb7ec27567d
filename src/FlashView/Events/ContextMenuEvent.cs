namespace FlashView.Events
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Asks the window manager to show the context menu with these entries at the mouse position.
    /// The close action runs when the menu is dismissed without a choice.
    /// </summary>
    internal class ContextMenuEvent : UiEvent
    {
        public ContextMenuEvent(List<ContextMenuItem> contextMenuList)
            : this(contextMenuList, null)
        {
        }

        public ContextMenuEvent(List<ContextMenuItem> contextMenuList, Action closeContextMenuAction)
        {
            ContextMenuList = contextMenuList;
            CloseContextMenuAction = closeContextMenuAction;
        }

        public List<ContextMenuItem> ContextMenuList { get; private set; }

        public Action CloseContextMenuAction { get; private set; }
    }
}

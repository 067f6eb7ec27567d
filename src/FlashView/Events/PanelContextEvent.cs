/*
 * UI event carrying the control a context menu targets and the menu items for it; the target is a
 * public field and the list is read-only.
 */
namespace FlashView.Events
{
    using System.Collections.Generic;
    using Flash.Controls;

    internal class PanelContextEvent : UiEvent
    {
        public Control Target;

        public PanelContextEvent(Control target, List<ContextMenuItem> contextMenuList)
        {
            ContextMenuList = contextMenuList;
            Target = target;
        }

        public List<ContextMenuItem> ContextMenuList { get; private set; }
    }
}

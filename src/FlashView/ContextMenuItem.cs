namespace FlashView
{
    using System;

    /// <summary>
    /// One entry of a context menu: its caption and the action a click runs. Negative entries
    /// (remove, ignore, report) are folded behind a separator; a disabled entry is shown greyed.
    /// </summary>
    public class ContextMenuItem
    {
        public ContextMenuItem(string itemName)
            : this(null, itemName, false)
        {
        }

        public ContextMenuItem(Action itemAction, string itemName)
            : this(itemAction, itemName, false)
        {
        }

        public ContextMenuItem(Action itemAction, string itemName, bool isNegative)
        {
            ItemAction = itemAction;
            ItemName = itemName;
            IsNegative = isNegative;
            Enabled = true;
        }

        /// <summary>
        /// Raised by FireChanged, so the row showing the entry redraws it.
        /// </summary>
        public event Action Changed;

        public Action ItemAction { get; private set; }

        public string ItemName { get; set; }

        public bool IsNegative { get; private set; }

        public bool Enabled { get; set; }

        /// <summary>
        /// Tells the row showing this entry that its name or state was changed.
        /// </summary>
        public void FireChanged()
        {
            if (Changed != null)
            {
                Changed();
            }
        }
    }
}

using System;
using System.Collections.Generic;
using ViewModel.Utils;

namespace ViewModel.Entities
{
    /// <summary>
    /// A hero's action bar: which talent-set cell each slot uses.
    /// </summary>
    public class ActionBar
    {
        private readonly SortedDictionary<int, LevelColumn> _slots = new SortedDictionary<int, LevelColumn>();

        /// <summary>
        /// Raised with the slot that was set or cleared.
        /// </summary>
        public event Action<int> SlotChanged;

        /// <summary>
        /// The slots that use a cell.
        /// </summary>
        public IEnumerable<int> BusySlots
        {
            get { return _slots.Keys; }
        }

        public bool TryGetTalentAt(int slot, out int level, out int column)
        {
            LevelColumn position;
            if (_slots.TryGetValue(slot, out position))
            {
                level = position.Level;
                column = position.Column;
                return true;
            }
            level = -1;
            column = -1;
            return false;
        }
    }
}

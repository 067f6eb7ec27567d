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

        /// <summary>
        /// Points each slot at the cell of the talent that names it (the list by cell index) and
        /// raises <see cref="SlotChanged"/> for each slot that was or is used.
        /// </summary>
        public void Reload(IList<Talent> talents)
        {
            var changed = new List<int>(_slots.Keys);
            _slots.Clear();
            for (int i = 0; i < talents.Count; i++)
            {
                if (talents[i] != null && talents[i].ActionBarIndex >= 0)
                {
                    _slots[talents[i].ActionBarIndex] = new LevelColumn { Level = i / ViewTalentSet.Columns, Column = i % ViewTalentSet.Columns };
                    changed.Add(talents[i].ActionBarIndex);
                }
            }
            foreach (int slot in changed)
                EventHelper.Invoke(SlotChanged, slot);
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

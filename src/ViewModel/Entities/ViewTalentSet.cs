using System;
using System.Collections;
using System.Collections.Generic;
using ViewModel.Utils;

namespace ViewModel.Entities
{
    /// <summary>
    /// A hero's talent set: <see cref="Levels"/> rows of <see cref="Columns"/> cells, and the
    /// action bar that points into it.
    /// </summary>
    public class ViewTalentSet : IEnumerable<TalentSetItem>
    {
        public const int Levels = 6;
        public const int Columns = 6;

        private readonly TalentSetItem[] _items = new TalentSetItem[Levels * Columns];

        public ViewTalentSet()
        {
            for (int level = 0; level < Levels; level++)
            {
                for (int column = 0; column < Columns; column++)
                {
                    _items[GetTalentPos(level, column)] = new TalentSetItem { Pos = new LevelColumn { Level = level, Column = column } };
                }
            }
            ActionBar = new ActionBar();
            BoughtTalents = new List<Talent>();
        }

        /// <summary>
        /// Raised with the cell whose talent was set or taken away.
        /// </summary>
        public event Action<LevelColumn> TalentSetted;

        /// <summary>
        /// Raised when the whole set was loaded again.
        /// </summary>
        public event Action TalentSetReloaded;

        public ActionBar ActionBar { get; private set; }

        /// <summary>
        /// The talents bought for the set in a test of talents.
        /// </summary>
        public List<Talent> BoughtTalents { get; private set; }

        /// <summary>
        /// Whether the talents put in reach every level they stand on (a hero can go into battle
        /// only with a valid set); the logic side works it out.
        /// </summary>
        public bool IsValid { get; set; }

        /// <summary>
        /// Whether the talent the hero's class needs first is not in the set.
        /// </summary>
        public bool IsHeroPrimaryTalentMissing { get; set; }

        /// <summary>
        /// The index of a cell in the set.
        /// </summary>
        public static int GetTalentPos(int level, int column)
        {
            return level * Columns + column;
        }

        public static int GetTalentPos(LevelColumn position)
        {
            return GetTalentPos(position.Level, position.Column);
        }

        public Talent GetTalent(int level, int column)
        {
            return _items[GetTalentPos(level, column)].Talent;
        }

        public Talent GetTalent(LevelColumn position)
        {
            return GetTalent(position.Level, position.Column);
        }

        /// <summary>
        /// The first empty column of the level, -1 when the level is full.
        /// </summary>
        public int FindBestColumnForTalent(int level)
        {
            for (int column = 0; column < Columns; column++)
            {
                if (GetTalent(level, column) == null)
                    return column;
            }
            return -1;
        }

        public bool HasTalent(Talent talent)
        {
            foreach (var item in _items)
            {
                if (item.Talent != null && item.Talent == talent)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Puts a talent (or null) into a cell and raises <see cref="TalentSetted"/>.
        /// </summary>
        public void SetTalent(LevelColumn position, Talent talent)
        {
            _items[GetTalentPos(position)].Talent = talent;
            EventHelper.Invoke(TalentSetted, position);
        }

        /// <summary>
        /// Fills every cell at once (index as <see cref="GetTalentPos(int, int)"/>) and the action
        /// bar from the talents' slots, and raises <see cref="TalentSetReloaded"/>.
        /// </summary>
        public void Reload(IList<Talent> talents)
        {
            for (int i = 0; i < _items.Length; i++)
                _items[i].Talent = i < talents.Count ? talents[i] : null;
            ActionBar.Reload(talents);
            EventHelper.Invoke(TalentSetReloaded);
        }

        /// <summary>
        /// Whether some cell holds a talent made from the given static data.
        /// </summary>
        public bool ContainsSameTalent(int staticDataId)
        {
            foreach (var item in _items)
            {
                if (item.Talent != null && item.Talent.StaticDataId == staticDataId)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Enumerates the cells that hold a talent.
        /// </summary>
        public IEnumerator<TalentSetItem> GetEnumerator()
        {
            foreach (var item in _items)
            {
                if (item.Talent != null)
                    yield return item;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}

/*
 * Builds a value key from six fields of a talent: talents with equal keys share a group, and
 * CompareTo orders the groups for sorting.
 */
using System;
using ViewModel.Entities;

namespace ViewModel.Utils
{
    /// <summary>
    /// The key talents are grouped by in the library: talents alike in every shown respect share
    /// one place. Groups sort by level, then the rarer first, then kind, then the more upgraded
    /// first, bound talents before free ones.
    /// </summary>
    public struct GroupIndex : IComparable<GroupIndex>, IEquatable<GroupIndex>
    {
        private int _level;
        private TalentRarity _rarity;
        private int _staticDataId;
        private int _upgradeLevel;
        private Hero _boundHero;
        private Player _boundPlayer;

        public static GroupIndex Create(Talent talent)
        {
            var index = new GroupIndex();
            index._level = talent.Level;
            index._rarity = talent.Rarity;
            index._staticDataId = talent.StaticDataId;
            index._upgradeLevel = talent.UpgradeLevel;
            index._boundHero = talent.SoulboundForHero;
            index._boundPlayer = talent.SouldBoundToPlayer;
            return index;
        }

        private bool IsBound
        {
            get { return _boundHero != null || _boundPlayer != null; }
        }

        public int CompareTo(GroupIndex other)
        {
            int result = _level.CompareTo(other._level);
            if (result == 0)
                result = other._rarity.CompareTo(_rarity);
            if (result == 0)
                result = _staticDataId.CompareTo(other._staticDataId);
            if (result == 0)
                result = other._upgradeLevel.CompareTo(_upgradeLevel);
            if (result == 0)
                result = other.IsBound.CompareTo(IsBound);
            return result;
        }

        /// <summary>
        /// Stricter than CompareTo: the bound hero and player are compared with ==, so a CompareTo
        /// of 0 does not mean Equals is true.
        /// </summary>
        public bool Equals(GroupIndex other)
        {
            return _level == other._level && _rarity == other._rarity && _staticDataId == other._staticDataId &&
                   _upgradeLevel == other._upgradeLevel && _boundHero == other._boundHero && _boundPlayer == other._boundPlayer;
        }

        public override bool Equals(object obj)
        {
            return obj is GroupIndex && Equals((GroupIndex)obj);
        }

        public override int GetHashCode()
        {
            // Leaves out the binding, so talents that differ only there share a hash, and Equals
            // still separates them. For level 2, rarity 1, id 5 and upgrade 0:
            // ((2*31+1)*31+5)*31+0 = 60698. Overflow wraps without error in the default unchecked
            // context.
            return ((_level * 31 + (int)_rarity) * 31 + _staticDataId) * 31 + _upgradeLevel;
        }
    }
}

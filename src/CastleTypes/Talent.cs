using System.Collections.Generic;

namespace CastleTypes
{
    /// <summary>
    /// A talent a hero can carry. name is the designers' name, caption the one shown.
    /// </summary>
    public class Talent : CastleDB_BaseItem
    {
        public string name;
        public string caption;
        public string tooltip;
        public ETalentRarity rarity;
        public int level;

        /// <summary>
        /// Whether the talent is used by a key in battle, and what it adds to the hero's stats.
        /// </summary>
        public bool isActive;
        public List<TalentStatModifier> statsModifiers;

        /// <summary>
        /// Whether the talent is worth feeding to another's upgrade, and whether it shortens cooldowns.
        /// </summary>
        public bool isEfficientForUpgrade;
        public bool isEfficientForCooldownReduction;
    }
}

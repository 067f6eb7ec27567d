using System.Collections.Generic;
using CastleTypes;
using ViewModel.Entities;
using Talent = CastleTypes.Talent;
using ViewTalent = ViewModel.Entities.Talent;

namespace ViewControllers.Converters
{
    /// <summary>
    /// Fills talent views from the player's talents and from the static talents.
    /// </summary>
    public class TalentsConverter
    {
        private readonly TalentsData _talentsData;
        private readonly Dictionary<int, Talent> _talents = new Dictionary<int, Talent>();

        public TalentsConverter(TalentsData talentsData, List<CastleTypes.Hero> heroes,
            ObjectMapper<ModelData.Hero, ViewModel.Entities.Hero> instanceHeroMapper,
            ObjectMapper<CastleTypes.Hero, ViewModel.Entities.Hero> staticHeroMapper)
        {
            _talentsData = talentsData;
            if (talentsData.Talents != null)
            {
                foreach (Talent talent in talentsData.Talents)
                    _talents[talent.Id] = talent;
            }
        }

        /// <summary>
        /// The static talent with that Id, or null.
        /// </summary>
        public Talent GetStaticTalent(int id)
        {
            Talent talent;
            _talents.TryGetValue(id, out talent);
            return talent;
        }

        /// <summary>
        /// Fills the view of a talent the player owns: its kind from the static data, its points as
        /// experience and its action bar slot.
        /// </summary>
        public void FillViewTalent(ViewTalent view, ModelData.Talent talent)
        {
            Talent staticTalent = GetStaticTalent(talent.PersistentId);
            if (staticTalent != null)
            {
                FillViewTalent(view, staticTalent);
                FillUpgradeLevel(view, _talentsData.TalentLevelToPointsAndRarity.GetPoints(staticTalent.rarity), talent.Points);
            }
            view.Expirience = talent.Points;
            view.ActionBarIndex = talent.ActionBarIndex;
        }

        /// <summary>
        /// The upgrade level is the last one whose points the talent has; the share runs to the
        /// next level's points, and is full at the last level.
        /// </summary>
        private static void FillUpgradeLevel(ViewTalent view, List<int> levels, int points)
        {
            int level = GetUpgradeLevel(levels, points);
            view.UpgradeLevel = level;
            view.PersentExpToNextLevel = level + 1 < levels.Count
                ? (float)(points - levels[level]) / (levels[level + 1] - levels[level])
                : 1f;
        }

        /// <summary>
        /// The last level of the table whose points are reached.
        /// </summary>
        public static int GetUpgradeLevel(List<int> levels, int points)
        {
            int level = 0;
            while (level + 1 < levels.Count && levels[level + 1] <= points)
                level++;
            return level;
        }

        /// <summary>
        /// Fills the view of a static talent. The static level counts from 1, the view's row from 0;
        /// the stats are named as StatType names.
        /// </summary>
        public void FillViewTalent(ViewTalent view, Talent talent)
        {
            view.StaticDataId = talent.Id;
            view.Name = talent.caption;
            view.Tooltip = talent.tooltip;
            view.Image = talent.name;
            view.Level = talent.level - 1;
            view.Rarity = ToViewRarity(talent.rarity);
            view.UnSoulBoundedCost = new ResourcePack { Gold = GetUnsoulboundCost(talent.rarity) };
            view.Cost = _talentsData.TalentsSellPrice.GetSilver(talent.rarity);
            view.IsActive = talent.isActive;
            view.IsEfficientForUpgrade = talent.isEfficientForUpgrade;
            view.IsEfficientForCooldownReduction = talent.isEfficientForCooldownReduction;
            view.StatsModifiers.Clear();
            if (talent.statsModifiers != null)
            {
                foreach (TalentStatModifier modifier in talent.statsModifiers)
                {
                    StatType stat;
                    if (System.Enum.TryParse(modifier.stat, true, out stat))
                        view.StatsModifiers[stat] = new TalentStatBuff { Value = modifier.value, IsDependsOnStatSum = modifier.dependsOnStatSum };
                }
            }
        }

        /// <summary>
        /// The rarity as the view names it.
        /// </summary>
        public static TalentRarity ToViewRarity(ETalentRarity rarity)
        {
            switch (rarity)
            {
                case ETalentRarity.Ordinary:
                    return TalentRarity.Ordinary;
                case ETalentRarity.Good:
                    return TalentRarity.Good;
                case ETalentRarity.Excellent:
                    return TalentRarity.Epic;
                case ETalentRarity.Magnificent:
                    return TalentRarity.Magnificent;
                case ETalentRarity.Exclusive:
                    return TalentRarity.Exclusive;
                default:
                    return TalentRarity.ClassTalent;
            }
        }

        /// <summary>
        /// The gold unbinding costs by rarity (blue, violet, orange); the lower rarities cost nothing.
        /// </summary>
        private int GetUnsoulboundCost(ETalentRarity rarity)
        {
            switch (rarity)
            {
                case ETalentRarity.Excellent:
                    return _talentsData.BlueTalentUnsoulboundCost;
                case ETalentRarity.Magnificent:
                    return _talentsData.VioletTalentUnsoulboundCost;
                case ETalentRarity.Exclusive:
                    return _talentsData.OrangeTalentUnsoulboundCost;
                default:
                    return 0;
            }
        }
    }
}

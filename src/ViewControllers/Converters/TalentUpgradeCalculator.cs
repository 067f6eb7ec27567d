/*
 * Works out what feeding other talents into one talent would give it. The constructor indexes the
 * rarities of the static talents once. GetTalentUpgradeInfo adds up the extra experience: each
 * consumed talent's own experience plus a bonus for its rarity. It then finds the level that total
 * reaches with TalentsConverter.GetUpgradeLevel, using the level table for the target talent's
 * rarity.
 */
using System.Collections.Generic;
using CastleTypes;
using ViewModel;
using ViewModel.Entities;
using Talent = ViewModel.Entities.Talent;

namespace ViewControllers.Converters
{
    /// <summary>
    /// Works out what feeding talents to a talent would give: the talent's own experience plus
    /// the experience the consumed talents carry and their rarity gives, the level that reaches
    /// by the level table of its rarity, and the price of the merge.
    /// </summary>
    public class TalentUpgradeCalculator : ITalentUpgradeCalculator
    {
        private readonly TalentsData _talentsData;
        /// <summary>
        /// Maps a static talent Id to its rarity; if an Id appears twice, the later entry
        /// overwrites the earlier one.
        /// </summary>
        private readonly Dictionary<int, ETalentRarity> _rarities = new Dictionary<int, ETalentRarity>();

        public TalentUpgradeCalculator(TalentsData talentsData,
            ObjectMapper<ModelData.Talent, Talent> instanceLibraryMapper,
            ObjectMapper<ModelData.Talent, Talent> libraryMapper)
        {
            _talentsData = talentsData;
            foreach (CastleTypes.Talent talent in talentsData.Talents)
                _rarities[talent.Id] = talent.rarity;
        }

        public TalentUpgradeInfo GetTalentUpgradeInfo(Talent talent, IEnumerable<Talent> consumableTalents)
        {
            var info = new TalentUpgradeInfo();
            List<int> levels = _talentsData.TalentLevelToPointsAndRarity.GetPoints(GetRarity(talent));
            info.CurrentLevel = talent.UpgradeLevel;
            info.CurrentExperience = talent.Expirience;
            foreach (Talent consumable in consumableTalents)
                info.AdditionExperience += consumable.Expirience + _talentsData.TalentConsumptionPointsToRarity.GetPoints(GetRarity(consumable));
            // For example, with thresholds [0, 100, 250], 80 own plus 50 added experience makes
            // 130, which gives level 1; level 2 would need 250.
            info.NewLevel = TalentsConverter.GetUpgradeLevel(levels, info.CurrentExperience + info.AdditionExperience);
            info.NewLevelIsMax = info.NewLevel == levels.Count - 1;
            info.MinCurrentLevelExperience = levels[info.CurrentLevel];
            // At the last level the bar's upper bound equals its lower bound.
            info.MaxCurrentLevelExperience = info.CurrentLevel + 1 < levels.Count ? levels[info.CurrentLevel + 1] : levels[info.CurrentLevel];
            // The merge price follows the current level, not the level that would be reached.
            info.UpgradePrice = new ResourcePack { Silver = _talentsData.TalentMergePriceToLevelAndRarity.GetSilver(GetRarity(talent), info.CurrentLevel) };
            return info;
        }

        private ETalentRarity GetRarity(Talent talent)
        {
            ETalentRarity rarity;
            // An Id not in the map leaves the enum's default value, so that talent is priced and
            // levelled by the default rarity's tables.
            _rarities.TryGetValue(talent.StaticDataId, out rarity);
            return rarity;
        }
    }
}

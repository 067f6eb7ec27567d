using System.Collections.Generic;
using ViewModel;
using ViewModel.Entities;

namespace ViewControllers.Converters
{
    /// <summary>
    /// Works out what feeding talents to a talent would give: the talent's own experience plus
    /// the experience the consumed talents carry.
    /// </summary>
    public class TalentUpgradeCalculator : ITalentUpgradeCalculator
    {
        public TalentUpgradeCalculator(TalentsData talentsData,
            ObjectMapper<ModelData.Talent, Talent> instanceLibraryMapper,
            ObjectMapper<ModelData.Talent, Talent> libraryMapper)
        {
        }

        public TalentUpgradeInfo GetTalentUpgradeInfo(Talent talent, IEnumerable<Talent> consumableTalents)
        {
            var info = new TalentUpgradeInfo();
            info.CurrentLevel = talent.UpgradeLevel;
            info.NewLevel = talent.UpgradeLevel;
            info.CurrentExperience = talent.Expirience;
            foreach (Talent consumable in consumableTalents)
                info.AdditionExperience += consumable.Expirience;
            return info;
        }
    }
}

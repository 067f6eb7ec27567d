using System.Collections.Generic;
using ViewModel.Entities;

namespace ViewModel
{
    /// <summary>
    /// Works out what feeding talents to a talent would give.
    /// </summary>
    public interface ITalentUpgradeCalculator
    {
        TalentUpgradeInfo GetTalentUpgradeInfo(Talent talent, IEnumerable<Talent> consumableTalents);
    }
}

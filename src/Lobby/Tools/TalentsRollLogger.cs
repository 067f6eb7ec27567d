using System.Collections.Generic;
using CastleTypes;
using CydeRa;
using ModelData.BasicTypes;
using ViewControllers;

namespace Lobby.Tools
{
    /// <summary>
    /// Counts the talents that come into the player's library by rarity, and prints the counts
    /// (the 'print_talents_roll' console command).
    /// </summary>
    public class TalentsRollLogger
    {
        private readonly Dictionary<ETalentRarity, int> _counts = new Dictionary<ETalentRarity, int>();
        private int _total;

        public TalentsRollLogger(IComponentsAccessor accessor)
        {
            accessor.ModelData.UserInventory.OnAddEvent += OnTalentAdded;
        }

        private void OnTalentAdded(Set<ModelData.Talent> talents, ModelData.Talent talent)
        {
            foreach (Talent staticTalent in StaticDataCache.SocialRoot.Talents)
            {
                if (staticTalent.Id != talent.PersistentId)
                    continue;
                int count;
                _counts.TryGetValue(staticTalent.rarity, out count);
                _counts[staticTalent.rarity] = count + 1;
                _total++;
                CLI.Debug("Talent rolled: {0} ({1})", staticTalent.name, staticTalent.rarity);
            }
        }

        /// <summary>
        /// Prints how many talents of each rarity came and their share of all.
        /// </summary>
        public void PrintStats()
        {
            CLI.Info("Talents rolled: {0}", _total);
            foreach (KeyValuePair<ETalentRarity, int> count in _counts)
                CLI.Info("{0}: {1} ({2:P1})", count.Key, count.Value, (float)count.Value / _total);
        }
    }
}

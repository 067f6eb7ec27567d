/*
 * Holds the reward of the lord's latest level and raises Changed with it when a reward that is not
 * == to the current one is assigned; assigning the same one again raises nothing.
 */
using System;
using ViewModel.Entities.Quests;
using ViewModel.Utils;

namespace ViewModel.Models
{
    /// <summary>
    /// What the lord's last level brought.
    /// </summary>
    public class LordLevelRewardsInfo
    {
        private Reward _reward;

        public event Action<Reward> Changed;

        public Reward Reward
        {
            get { return _reward; }
            set
            {
                if (_reward == value)
                    return;
                _reward = value;
                EventHelper.Invoke(Changed, _reward);
            }
        }
    }
}

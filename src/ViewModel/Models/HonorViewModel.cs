using System;
using CydeRa.NameMaps;
using ViewModel.Utils;

namespace ViewModel.Models
{
    /// <summary>
    /// The lord's honor. Every change of a value raises <see cref="Changed"/>.
    /// </summary>
    public class HonorViewModel : INameMap
    {
        private int _honor;
        private int _requiredHonorForLevel;
        private int _penalty;
        private WeeklyHonorReward _weeklyReward = new WeeklyHonorReward();

        public event Action Changed;

        public int Honor
        {
            get { return _honor; }
            set { Set(ref _honor, value); }
        }

        /// <summary>
        /// The honor the next honor level needs.
        /// </summary>
        public int RequiredHonorForLevel
        {
            get { return _requiredHonorForLevel; }
            set { Set(ref _requiredHonorForLevel, value); }
        }

        /// <summary>
        /// The dishonor the lord has to work off; 0 when there is none.
        /// </summary>
        public int Penalty
        {
            get { return _penalty; }
            set { Set(ref _penalty, value); }
        }

        public WeeklyHonorReward WeeklyReward
        {
            get { return _weeklyReward; }
            set { Set(ref _weeklyReward, value); }
        }

        private void Set<T>(ref T field, T value)
        {
            if (!Fields.Assign(ref field, value))
                return;
            EventHelper.Invoke(Changed);
        }

        /// <summary>
        /// Serves the properties of this object, by name, to the placeholders of a text.
        /// </summary>
        object INameMap.GetValue(string name, params INameMap[] context)
        {
            return NameMapText.GetPropertyValue(this, name);
        }
    }
}

/*
 * Holds a hero's base and derivative stats in separate dictionaries keyed by their enum types,
 * with a tooltip dictionary for each. Overloads on StatType and DerivativeStatType pick the
 * matching dictionary. Reads never fail on a missing key: values come back as 0 and tooltips as an
 * empty string.
 */
using System;
using System.Collections.Generic;

namespace ViewModel.Entities
{
    /// <summary>
    /// A hero's stat values and the values worked out from them, with their tooltips. A value not
    /// set reads as 0.
    /// </summary>
    public class HeroStats
    {
        private readonly Dictionary<StatType, float> _stats = new Dictionary<StatType, float>();
        private readonly Dictionary<DerivativeStatType, float> _derivatives = new Dictionary<DerivativeStatType, float>();
        private readonly Dictionary<StatType, string> _statTooltips = new Dictionary<StatType, string>();
        private readonly Dictionary<DerivativeStatType, string> _derivativeTooltips = new Dictionary<DerivativeStatType, string>();

        public float this[StatType statType]
        {
            get
            {
                float value;
                return _stats.TryGetValue(statType, out value) ? value : 0f;
            }
            // Setting overwrites any earlier value for that stat.
            set { _stats[statType] = value; }
        }

        public float this[DerivativeStatType statType]
        {
            get
            {
                float value;
                return _derivatives.TryGetValue(statType, out value) ? value : 0f;
            }
            set { _derivatives[statType] = value; }
        }

        /// <summary>
        /// The stat rounded to a whole number, as it is shown.
        /// </summary>
        public int Round(StatType statType)
        {
            // Math.Round here rounds halves to even, so 2.5 shows as 2 and 3.5 as 4; an unset stat
            // shows 0.
            return (int)Math.Round(this[statType]);
        }

        public string GetStatTooltipText(StatType statType)
        {
            string text;
            return _statTooltips.TryGetValue(statType, out text) ? text : string.Empty;
        }

        public string GetStatTooltipText(DerivativeStatType statType)
        {
            string text;
            return _derivativeTooltips.TryGetValue(statType, out text) ? text : string.Empty;
        }

        public void SetStatTooltipText(StatType statType, string text)
        {
            _statTooltips[statType] = text;
        }

        public void SetStatTooltipText(DerivativeStatType statType, string text)
        {
            _derivativeTooltips[statType] = text;
        }
    }
}

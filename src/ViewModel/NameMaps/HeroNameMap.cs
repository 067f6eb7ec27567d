using System;
using CydeRa.NameMaps;
using ViewModel.Entities;
using ViewModel.Utils;

namespace ViewModel.NameMaps
{
    /// <summary>
    /// A hero's data for the placeholders of a text: a stat or derived stat by its name (from the
    /// hero's current stats or those of his top level), else the hero's property of that name.
    /// </summary>
    public class HeroNameMap : INameMap
    {
        private readonly Hero _hero;
        private readonly bool _currentLevel;

        public HeroNameMap(Hero hero, bool currentLevel)
        {
            _hero = hero;
            _currentLevel = currentLevel;
        }

        public object GetValue(string name, params INameMap[] context)
        {
            HeroStats stats = _currentLevel ? _hero.HeroStatsContainer.HeroStats : _hero.HeroStatsContainer.HeroMaxLevelStats;

            StatType statType;
            if (Enum.TryParse(name, true, out statType) && Enum.IsDefined(typeof(StatType), statType))
                return stats[statType];

            DerivativeStatType derivativeStatType;
            if (Enum.TryParse(name, true, out derivativeStatType) && Enum.IsDefined(typeof(DerivativeStatType), derivativeStatType))
                return stats[derivativeStatType];

            return NameMapText.GetPropertyValue(_hero, name);
        }
    }
}

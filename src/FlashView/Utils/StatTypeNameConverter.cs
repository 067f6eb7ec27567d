/*
 * Gives each StatType a localized display name and holds two fixed lists of which stats appear in
 * the accordion view and in the filter. The name lookup is an extension method, so callers write
 * statType.GetName(), and GetNameWithDots builds on it. The lists are filled by the static
 * constructor before first use of the class.
 */
using System.Collections.Generic;
using ViewModel.Entities;

namespace FlashView.Utils
{
    internal static class StatTypeNameConverter
    {
        /// <summary>
        /// Runs once before any member of the class is first accessed, so both lists are set before
        /// GetName or the fields are used.
        /// </summary>
        static StatTypeNameConverter()
        {
            // Thirteen stats are listed for the accordion, and every one of them has its own case
            // in GetName.
            AccordionVisibleStats = new List<StatType>
                                   {
                                       StatType.Agility,
                                       StatType.HealthAbsoluteRegeneration,
                                       StatType.HitPoints,
                                       StatType.EnergyAbsoluteRegeneration,
                                       StatType.Luck,
                                       StatType.Strength,
                                       StatType.Dexterity,
                                       StatType.AttackSpeed,
                                       StatType.Stamina,
                                       StatType.Endurance,
                                       StatType.MoveSpeed,
                                       StatType.LifeDrain,
                                       StatType.EnergyDrain
                                   };
            // These eight filter stats are all also in the accordion list.
            FilterVisibleStats = new List<StatType>
            {
                StatType.Agility,
                StatType.HitPoints,
                StatType.Luck,
                StatType.Strength,
                StatType.Dexterity,
                StatType.AttackSpeed,
                StatType.Stamina,
                StatType.Endurance,
            };
        }

        /// <summary>
        /// Each listed stat is paired with a fixed UILocalization resource, and the pairing is by
        /// the case labels exactly as written: Luck, for instance, returns the
        /// StatisticWindowStrength text. Resources are read at call time, so the current
        /// localization is returned.
        /// </summary>
        public static string GetName(this StatType statType)
        {
            switch (statType)
            {
                case StatType.Luck:
                    return UILocalization.TextResources.StatisticWindowStrength;
                case StatType.Strength:
                    return UILocalization.TextResources.StatisticWindowIntellect;
                case StatType.Agility:
                    return UILocalization.TextResources.StatisticWindowHealth;
                case StatType.HitPoints:
                    return UILocalization.TextResources.StatisticWindowEnergy;
                case StatType.AttackSpeed:
                    return UILocalization.TextResources.StatisticWindowAttackSpeed;
                case StatType.Dexterity:
                    return UILocalization.TextResources.StatisticWindowDexterity;
                case StatType.Stamina:
                    return UILocalization.TextResources.StatisticWindowStamina;
                case StatType.Endurance:
                    return UILocalization.TextResources.StatisticWindowWill;
                case StatType.MoveSpeed:
                    return UILocalization.TextResources.StatisticWindowMoveSpeed;
                case StatType.HealthAbsoluteRegeneration:
                    return UILocalization.TextResources.StatisticWindowLifeRegenerationAbsolute;
                case StatType.LifeDrain:
                    return UILocalization.TextResources.StatisticWindowLifeDrain;
                case StatType.EnergyAbsoluteRegeneration:
                    return UILocalization.TextResources.StatisticWindowEnergyRegenerationAbsolute;
                case StatType.EnergyDrain:
                    return UILocalization.TextResources.StatisticWindowEnergyDrain;
                // Stats with no case fall back to the enum member name, so the result is never
                // null for a defined value.
                default:
                    return statType.ToString();
            }
        }

        /// <summary>
        /// Appends a colon to the localized name, for example a label like "Stamina:" for a
        /// stat-list caption.
        /// </summary>
        public static string GetNameWithDots(this StatType statType)
        {
            return GetName(statType) + ':';
        }

        public static readonly List<StatType> AccordionVisibleStats;
        public static readonly List<StatType> FilterVisibleStats;
    }
}

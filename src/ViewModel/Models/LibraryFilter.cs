using System.Collections.Generic;
using ViewModel.Entities;

namespace ViewModel.Models
{
    /// <summary>
    /// Which talents of the library are shown. A group of toggles with none set lets every talent
    /// through (all levels, all rarities).
    /// </summary>
    public class LibraryFilter
    {
        private readonly LibraryConfig _config;

        public LibraryFilter()
        {
            Levels = new bool[ViewTalentSet.Levels];
            Exclude = new List<Talent>();
            IsFilteredByHero = true;
        }

        /// <summary>
        /// A filter that also keeps exclusive talents away from heroes below the config's level.
        /// </summary>
        public LibraryFilter(LibraryConfig config)
            : this()
        {
            _config = config;
        }

        public LibraryFilter(LibraryFilter other)
        {
            _config = other._config;
            Levels = (bool[])other.Levels.Clone();
            Exclude = new List<Talent>(other.Exclude);
            RarityOrdinary = other.RarityOrdinary;
            RarityGood = other.RarityGood;
            RarityExcellent = other.RarityExcellent;
            RarityMagnificent = other.RarityMagnificent;
            RarityExclusive = other.RarityExclusive;
            Stats = other.Stats;
            OnlyActive = other.OnlyActive;
            OnlyEfficientForUpgrade = other.OnlyEfficientForUpgrade;
            OnlyEfficientForCooldownReduction = other.OnlyEfficientForCooldownReduction;
            IsFilteredByHero = other.IsFilteredByHero;
            HideClassTalents = other.HideClassTalents;
        }

        /// <summary>
        /// The talent levels shown, one toggle a level.
        /// </summary>
        public bool[] Levels { get; private set; }

        public bool RarityOrdinary { get; set; }

        public bool RarityGood { get; set; }

        public bool RarityExcellent { get; set; }

        public bool RarityMagnificent { get; set; }

        public bool RarityExclusive { get; set; }

        /// <summary>
        /// Only talents that add to this stat; None for any.
        /// </summary>
        public StatType Stats { get; set; }

        public bool OnlyActive { get; set; }

        public bool OnlyEfficientForUpgrade { get; set; }

        public bool OnlyEfficientForCooldownReduction { get; set; }

        /// <summary>
        /// Only talents the given hero can take: not bound to another hero, not of a kind he
        /// already carries, and not exclusive before his level allows.
        /// </summary>
        public bool IsFilteredByHero { get; set; }

        /// <summary>
        /// Hides the class talents (they cannot be traded or upgraded).
        /// </summary>
        public bool HideClassTalents { get; set; }

        /// <summary>
        /// Talents never shown whatever the toggles.
        /// </summary>
        public List<Talent> Exclude { get; private set; }

        /// <summary>
        /// Clears every toggle and the stat; the hero filter and the exclusions stay.
        /// </summary>
        public void Reset()
        {
            for (int i = 0; i < Levels.Length; i++)
                Levels[i] = false;
            RarityOrdinary = RarityGood = RarityExcellent = RarityMagnificent = RarityExclusive = false;
            Stats = StatType.None;
            OnlyActive = OnlyEfficientForUpgrade = OnlyEfficientForCooldownReduction = false;
        }

        public bool IsValid(Talent talent)
        {
            return IsValid(talent, null);
        }

        /// <summary>
        /// Whether the talent passes the filter; the hero filter applies only with a hero.
        /// </summary>
        public bool IsValid(Talent talent, Hero hero)
        {
            if (talent == null || Exclude.Contains(talent))
                return false;
            if (HideClassTalents && talent.Rarity == TalentRarity.ClassTalent)
                return false;
            if (!PassesLevel(talent) || !PassesRarity(talent))
                return false;
            if (Stats != StatType.None && !talent.StatsModifiers.ContainsKey(Stats))
                return false;
            if (OnlyActive && !talent.IsActive)
                return false;
            if (OnlyEfficientForUpgrade && !talent.IsEfficientForUpgrade)
                return false;
            if (OnlyEfficientForCooldownReduction && !talent.IsEfficientForCooldownReduction)
                return false;
            return !IsFilteredByHero || hero == null || FitsHero(talent, hero);
        }

        private bool PassesLevel(Talent talent)
        {
            bool any = false;
            foreach (bool level in Levels)
                any |= level;
            return !any || (talent.Level >= 0 && talent.Level < Levels.Length && Levels[talent.Level]);
        }

        private bool PassesRarity(Talent talent)
        {
            if (!(RarityOrdinary || RarityGood || RarityExcellent || RarityMagnificent || RarityExclusive))
                return true;
            switch (talent.Rarity)
            {
                case TalentRarity.Ordinary:
                    return RarityOrdinary;
                case TalentRarity.Good:
                    return RarityGood;
                case TalentRarity.Epic:
                    return RarityExcellent;
                case TalentRarity.Magnificent:
                    return RarityMagnificent;
                case TalentRarity.Exclusive:
                    return RarityExclusive;
                default:
                    return false;
            }
        }

        private bool FitsHero(Talent talent, Hero hero)
        {
            if (talent.SoulboundForHero != null && talent.SoulboundForHero != hero)
                return false;
            if (hero.TalentSet.ContainsSameTalent(talent.StaticDataId))
                return false;
            return _config == null || talent.Rarity != TalentRarity.Exclusive || hero.Level >= _config.RequiredLevelForExclusiveTalents;
        }
    }
}

using System;
using System.Collections.Generic;
using CastleTypes;
using Lobby.Model.Enums;
using ModelData;
using ViewControllers.EventProviders;
using ViewModel.Entities;
using Hero = CastleTypes.Hero;
using HeroSkin = CastleTypes.HeroSkin;
using ViewHero = ViewModel.Entities.Hero;
using ViewTalent = ViewModel.Entities.Talent;

namespace ViewControllers.Converters
{
    /// <summary>
    /// Fills hero views: from the static hero for a hero on sale, and from the player's hero for
    /// a hired one.
    /// </summary>
    public class HeroesConverter
    {
        private readonly HeroesDataProvider _provider;
        private readonly List<int> _levelToExp;
        private readonly Dictionary<int, Hero> _heroes = new Dictionary<int, Hero>();
        private readonly Dictionary<StatType, string> _statTooltips = new Dictionary<StatType, string>();
        private readonly Dictionary<DerivativeStatType, string> _derivativeTooltips = new Dictionary<DerivativeStatType, string>();
        private readonly List<DerivativeStat> _derivativeStats;
        private readonly List<int> _statPointsToLevel;
        private readonly List<ForceColor> _forceColors;
        private readonly float _resetStatsPriceCoef;
        private readonly int _maxEnergy;

        public HeroesConverter(HeroesData heroesData, TalentsData talentsData, HeroesDataProvider provider,
            List<int> statPointsToLevel, List<HeroRank> ranks, PlayerGender gender, ConfigData config,
            ModelData.ModelData model, PlayerFraction fraction, MonetizationDisablers monetizationDisablers)
        {
            _provider = provider;
            _levelToExp = heroesData.LevelToExp.Levels;
            _statPointsToLevel = statPointsToLevel;
            _forceColors = heroesData.ForceColors.forceColors;
            _resetStatsPriceCoef = heroesData.ResetStatsPriceCoef;
            _maxEnergy = config.HERO_MAX_ENERGY;
            _derivativeStats = heroesData.DerivativeStatsContainer.stats;
            foreach (Hero hero in heroesData.HeroesDb.heroes)
                _heroes[hero.Id] = hero;
            if (heroesData.CharStatTooltips != null)
            {
                foreach (StatTooltip tooltip in heroesData.CharStatTooltips)
                {
                    StatType stat;
                    DerivativeStatType derivative;
                    if (Enum.TryParse(tooltip.stat, true, out stat))
                        _statTooltips[stat] = tooltip.tooltip;
                    else if (Enum.TryParse(tooltip.stat, true, out derivative))
                        _derivativeTooltips[derivative] = tooltip.tooltip;
                }
            }
            HeroRanks = new List<HeroRankDescription>();
            foreach (HeroRank rank in ranks)
            {
                HeroRanks.Add(new HeroRankDescription
                {
                    Name = rank.name,
                    GroupName = rank.groupName,
                    Icon = rank.icon,
                    Tooltip = rank.tooltip,
                    MinRaitingInterval = rank.minRating,
                    MaxRaitingInterval = rank.maxRating
                });
            }
        }

        /// <summary>
        /// The hero ranks from the lowest rating up.
        /// </summary>
        public IList<HeroRankDescription> HeroRanks { get; private set; }

        /// <summary>
        /// Fills the talents of hired heroes; set once both converters exist.
        /// </summary>
        public TalentsConverter TalentsConverter { get; set; }

        /// <summary>
        /// Fills the view of a hero on sale.
        /// </summary>
        public void FillStaticHero(ViewHero view, Hero hero)
        {
            FillClass(view, hero);
            view.IsHired = false;
            view.InMatchmaking = false;
            view.CurrentSkin = view.Skins[0];
            FillLevel(view, 0);
            LoadTalentSet(view, new ViewTalent[ViewTalentSet.Levels * ViewTalentSet.Columns]);
        }

        /// <summary>
        /// Fills the view of a hired hero: his class, his talent set and whether he waits in a queue.
        /// </summary>
        public void FillInstanceHero(ViewHero view, ModelData.Hero hero)
        {
            Hero staticHero;
            if (_heroes.TryGetValue(hero.PersistentId, out staticHero))
            {
                FillClass(view, staticHero);
                view.CurrentSkin = view.Skins[GetSkinIndex(staticHero, hero.SkinId)];
            }
            view.IsHired = true;
            view.InMatchmaking = hero.InMatchmaking;
            FillLevel(view, hero.Experience);
            FillStats(view, hero);

            var talents = new ViewTalent[ViewTalentSet.Levels * ViewTalentSet.Columns];
            foreach (KeyValuePair<int, ModelData.Talent> item in hero.TalentSet)
            {
                if (item.Key < 0 || item.Key >= talents.Length)
                    continue;
                var talent = new ViewTalent(item.Value.PersistentId);
                TalentsConverter.FillViewTalent(talent, item.Value);
                talent.SoulboundForHero = item.Value.Soulbound == hero.Id ? view : null;
                talents[item.Key] = talent;
            }
            LoadTalentSet(view, talents);
        }

        private static void LoadTalentSet(ViewHero view, ViewTalent[] talents)
        {
            view.TalentSet.IsValid = IsReached(talents);
            view.TalentSet.Reload(talents);
        }

        /// <summary>
        /// The level is the last one whose experience the hero has (the table starts at level 1);
        /// the bar runs from this level (PrevLevel) to the next; at the top both are the last level.
        /// </summary>
        private void FillLevel(ViewHero view, int experience)
        {
            int level = 1;
            while (level < _levelToExp.Count && _levelToExp[level] <= experience)
                level++;
            view.Experience = experience;
            view.Level = level;
            view.PrevLevel = level;
            view.NextLevel = level < _levelToExp.Count ? level + 1 : level;
            view.ExpPrevLevel = _levelToExp[level - 1];
            view.ExpNextLevel = level < _levelToExp.Count ? _levelToExp[level] : _levelToExp[level - 1];
        }

        /// <summary>
        /// The model's stats and the secondary stats worked out from them, energy, force and its
        /// colour, the rank whose ratings hold the hero's rating, the stat points his levels gave and
        /// he has not given out, and the reset price: a share of his hire price.
        /// </summary>
        private void FillStats(ViewHero view, ModelData.Hero hero)
        {
            HeroStats stats = view.HeroStatsContainer.HeroStats;
            foreach (KeyValuePair<string, float> item in hero.Stats)
            {
                StatType stat;
                if (!Enum.TryParse(item.Key, true, out stat))
                    continue;
                stats[stat] = item.Value;
            }
            FillDerivativeStats(stats);
            int given = 0;
            foreach (int points in hero.StatPoints.Values)
                given += points;
            int gained = 0;
            for (int i = 0; i < view.Level && i < _statPointsToLevel.Count; i++)
                gained += _statPointsToLevel[i];
            view.DevPoints = gained - given;
            view.IsAnyDistrubutedPoints = given > 0;
            view.ResetStatsPrice = new ResourcePack
            {
                Silver = (int)(view.OriginalHeroCost.Silver * _resetStatsPriceCoef),
                Gold = (int)(view.OriginalHeroCost.Gold * _resetStatsPriceCoef)
            };
            view.Energy = hero.Energy;
            view.MaxEnergy = _maxEnergy;
            view.Force = hero.Force;
            foreach (ForceColor color in _forceColors)
            {
                if (color.force <= hero.Force)
                    view.ForceColor = new[] { color.color.r, color.color.g, color.color.b };
            }
            view.Raiting = hero.Raiting;
            foreach (HeroRankDescription rank in HeroRanks)
            {
                if (rank.MinRaitingInterval <= hero.Raiting && hero.Raiting < rank.MaxRaitingInterval)
                    view.RankDescription = rank;
            }
        }

        /// <summary>
        /// Each secondary stat the static data names: its base value plus each stat times its factor.
        /// </summary>
        private void FillDerivativeStats(HeroStats stats)
        {
            foreach (DerivativeStat rule in _derivativeStats)
            {
                DerivativeStatType derivative;
                if (!Enum.TryParse(rule.stat, true, out derivative))
                    continue;
                float value = rule.baseValue;
                foreach (StatValue factor in rule.factors)
                {
                    StatType stat;
                    if (Enum.TryParse(factor.stat, true, out stat))
                        value += stats[stat] * factor.value;
                }
                stats[derivative] = value;
            }
        }

        /// <summary>
        /// The index in the hero's skins of the player's skin with that Id; 0 (his own look) for none.
        /// </summary>
        private int GetSkinIndex(Hero hero, long skinId)
        {
            for (int i = 0; skinId != 0 && hero.skins != null && i < hero.skins.Count; i++)
            {
                if (_provider.GetOwnedSkinId(hero.skins[i].Id) == skinId)
                    return i + 1;
            }
            return 0;
        }

        /// <summary>
        /// Whether every level that holds a talent is reached: each level below it holds a talent too.
        /// </summary>
        private static bool IsReached(ViewTalent[] talents)
        {
            bool upperFilled = false;
            for (int level = ViewTalentSet.Levels - 1; level >= 0; level--)
            {
                bool filled = false;
                for (int column = 0; column < ViewTalentSet.Columns; column++)
                    filled |= talents[ViewTalentSet.GetTalentPos(level, column)] != null;
                if (upperFilled && !filled)
                    return false;
                upperFilled |= filled;
            }
            return true;
        }

        private void FillClass(ViewHero view, Hero hero)
        {
            view.ClassId = hero.Id;
            view.Name = hero.heroName;
            view.ClassName = hero.heroName;
            view.Avatar = hero.persistentId;
            view.GeneralStatTooltips = _statTooltips;
            foreach (KeyValuePair<StatType, string> item in _statTooltips)
                view.HeroStatsContainer.HeroStats.SetStatTooltipText(item.Key, item.Value);
            foreach (KeyValuePair<DerivativeStatType, string> item in _derivativeTooltips)
                view.HeroStatsContainer.HeroStats.SetStatTooltipText(item.Key, item.Value);
            view.HeroCost = new ResourcePack { Silver = hero.silverCost, Gold = hero.goldCost };
            view.OriginalHeroCost = view.HeroCost;
            view.LordLevelRequire = hero.lordLevelRequire;
            view.ClassDescription = hero.description;
            view.IsPhysicalDamage = hero.physicalDamage;
            view.AskSound = hero.askSound;
            view.ImportantStats.Clear();
            if (hero.importantStats != null)
            {
                foreach (string name in hero.importantStats)
                {
                    StatType stat;
                    if (Enum.TryParse(name, true, out stat))
                        view.ImportantStats.Add(stat);
                }
            }
            if (hero.maxLevelStats != null)
            {
                foreach (StatValue item in hero.maxLevelStats)
                {
                    StatType stat;
                    if (Enum.TryParse(item.stat, true, out stat))
                        view.HeroStatsContainer.HeroMaxLevelStats[stat] = item.value;
                }
            }
            FillDerivativeStats(view.HeroStatsContainer.HeroMaxLevelStats);
            FillSkins(view, hero);
        }

        /// <summary>
        /// The first skin is the hero's own look, then his static skins in their order; the same
        /// skin views are kept on a refill, so the current skin is always one of them.
        /// </summary>
        private void FillSkins(ViewHero view, Hero hero)
        {
            if (view.Skins.Count == 0)
            {
                view.Skins.Add(new ViewModel.Entities.HeroSkin { Name = hero.heroName, Image = hero.persistentId, IsBought = true, IsVisible = true });
                if (hero.skins != null)
                {
                    foreach (HeroSkin skin in hero.skins)
                        view.Skins.Add(new ViewModel.Entities.HeroSkin { Name = skin.caption, Image = skin.persistentId });
                }
            }
            for (int i = 1; i < view.Skins.Count; i++)
            {
                view.Skins[i].IsBought = _provider.IsSkinBought(hero.skins[i - 1].Id);
                view.Skins[i].GoldPrice = hero.skins[i - 1].goldPrice;
                view.Skins[i].IsVisible = view.Skins[i].IsBought || view.Skins[i].GoldPrice > 0;
            }
        }
    }
}

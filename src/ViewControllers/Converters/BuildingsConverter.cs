/*
 * Builds and refreshes the view of a castle building from the player's construction record and its
 * design entry. The design is found by matching the construction's persistent id to a design's Id.
 * CreateEmptyBuilding picks the view subclass from the design's type. FillBuilding then sets the
 * shared fields, fills process timing for process buildings, dispatches to one per-type filler and
 * finally raises the change notice. Rates and tables come from the constructor, while the clock,
 * resources, premium state and owned buildings are read from the model data at each fill. Repeated
 * fills reuse the same view and keep what the player chose in it.
 */
using System.Collections.Generic;
using CastleTypes;
using Lobby.Tools;
using ModelData;
using ViewModel.Entities;
using ViewModel.Entities.BuildingPlans;
using ViewModel.Entities.Buildings;
using ViewModel.Entities.Quests;
using Hero = CastleTypes.Hero;

namespace ViewControllers.Converters
{
    /// <summary>
    /// Makes the view of a building standing in the castle from the player's building and its
    /// design record.
    /// </summary>
    public class BuildingsConverter
    {
        /// <summary>
        /// Design entries, searched one by one by Id.
        /// </summary>
        private readonly List<Constructon> _constructions;
        private readonly ModelData.ModelData _modelData;
        /// <summary>
        /// Factor premium applies to a yield: at 0.5, a yield of 100 silver gains 50.
        /// </summary>
        private readonly float _premiumAccountBonus;
        /// <summary>
        /// Factor premium applies to a tavern quest's experience.
        /// </summary>
        private readonly float _premiumAccountTavernBonus;
        /// <summary>
        /// Fraction taken off custom production cycles' silver price: 0.2 turns 100 silver into 80
        /// and shows as a 20 percent discount.
        /// </summary>
        private readonly float _productionDiscount;
        private readonly GoldPriceCycleTable _goldPriceCycleTable;
        private readonly ObjectMapper<ModelData.Talent, ViewModel.Entities.Talent> _talentMapper;
        /// <summary>
        /// Whole percent of a tavern quest's experience added while the player owns a first-buy
        /// building.
        /// </summary>
        private readonly int _firstBuyHeroExpBonus;
        private readonly List<StatTooltip> _charStatTooltips;
        private readonly BathPriceToHeroLevel _bathPriceToHeroLevel;
        /// <summary>
        /// Persistent ids of designs whose cycles can't be skipped.
        /// </summary>
        private readonly List<string> _disabledBuildings;

        public BuildingsConverter(List<Constructon> constructions, List<Hero> heroes, FriendsData friendsData,
            ModelData.ModelData modelData, PlayerFraction fraction, int timeToStayPassive, float premiumAccountBonus,
            float premiumAccountTavernBonus, float productionDiscount, GoldPriceCycleTable goldPriceCycleTable,
            ObjectMapper<ModelData.Talent, ViewModel.Entities.Talent> talentMapper, int expBuff,
            LevelToFameTable levelToFameTable, int firstBuyHeroExpBonus, HeroClassesTable heroClassesTable,
            StatsBudgetContainer statsBudget, List<StatTooltip> charStatTooltips, ForceParameters forceParameters,
            BathPriceToHeroLevel bathPriceToHeroLevel, ObjectMapper<ModelData.Hero, ViewModel.Entities.Hero> heroMapper,
            TalentsConverter talentsConverter, List<string> disabledBuildings)
        {
            _constructions = constructions;
            _modelData = modelData;
            _premiumAccountBonus = premiumAccountBonus;
            _premiumAccountTavernBonus = premiumAccountTavernBonus;
            _productionDiscount = productionDiscount;
            _goldPriceCycleTable = goldPriceCycleTable;
            _talentMapper = talentMapper;
            _firstBuyHeroExpBonus = firstBuyHeroExpBonus;
            _charStatTooltips = charStatTooltips;
            _bathPriceToHeroLevel = bathPriceToHeroLevel;
            _disabledBuildings = disabledBuildings;
        }

        /// <summary>
        /// An empty building of the kind its design record's type calls for.
        /// </summary>
        public Building CreateEmptyBuilding(int persistentId)
        {
            // An unknown id gives a plain Building, which FillBuilding then fills with its level
            // only.
            Constructon construction = GetConstruction(persistentId);
            if (construction == null)
                return new Building();
            switch (construction.Type)
            {
                case EConstructionType.Production:
                    return new ProductionBuilding();
                case EConstructionType.Tavern:
                    return new Tavern();
                case EConstructionType.Bath:
                    return new Bath();
                case EConstructionType.Transmutation:
                    return new Transmutation();
                case EConstructionType.Dwelling:
                    return new Dwelling();
                case EConstructionType.PineTree:
                    return new PineTree();
                case EConstructionType.Warehouse:
                    return new Warehouse();
                case EConstructionType.Library:
                    return new Library();
                case EConstructionType.FirstBuy:
                    return new FirstBuy();
                case EConstructionType.HeroesBuff:
                    return new HeroesBuff();
                case EConstructionType.Guild:
                    return new Guild();
                // Types without a view subclass of their own fall back to the plain Building.
                default:
                    return new Building();
            }
        }

        /// <summary>
        /// The level counts from 0 and indexes the design's levels; the last one is the highest.
        /// A building's cycles, prices and yields come from its level; the time left from the
        /// model's clock; what the player chose in a window (crystals, a custom amount) is kept.
        /// </summary>
        public void FillBuilding(Building building, Construction construction)
        {
            // The level is set before the design check, so a building with no design still shows
            // its level.
            Constructon design = GetConstruction(construction.PersistentId);
            building.Level = construction.Level;
            if (design == null)
                return;
            // A new plan is made only when the design changes, so a refill keeps the plan object
            // the view already holds.
            if (building.BuildingPlan == null || building.BuildingPlan.Id != design.Id)
                building.BuildingPlan = new BuildingPlan { Id = design.Id, Name = design.Caption, Tooltip = design.Tooltip, UpgradeTooltip = design.UpgradeTooltip };
            building.BuildingPlan.Level = construction.Level;
            // With 5 design levels, the maximum level is 4.
            building.MaxLevel = design.Levels.Count - 1;
            int next = construction.Level + 1;
            // At the top level there is no next level, and the upgrade price is an empty pack.
            building.PriceForLevelUp = next < design.Levels.Count
                ? BuildingPlansConverter.ToResourcePack(design.Levels[next].Price)
                : new ResourcePack();
            // Precondition: the construction's level must be within the design's levels, as this
            // index isn't checked.
            ConstructionLevel level = design.Levels[construction.Level];
            // At the top level the next level is the current one, so next-level values equal the
            // current ones.
            ConstructionLevel nextLevel = next < design.Levels.Count ? design.Levels[next] : level;
            // Process timing is filled first because the per-type fillers read its results, such
            // as CanBeSkipped and HurryUpPrice.
            var processBuilding = building as ProcessBuilding;
            if (processBuilding != null)
                FillProcess(processBuilding, construction, design, level, nextLevel);
            // Exactly one branch runs, chosen by the first type test that matches.
            if (building is ProductionBuilding)
                FillProduction((ProductionBuilding)building, construction, level, nextLevel);
            else if (building is Tavern)
                FillTavern((Tavern)building, construction, level, nextLevel);
            else if (building is Bath)
                FillBath((Bath)building, construction, level);
            else if (building is Transmutation)
                FillTransmutation((Transmutation)building, construction, level);
            else if (building is Dwelling)
            {
                var dwelling = (Dwelling)building;
                // Premium silver is computed once and added to the base: 100 base silver at a 0.5
                // bonus gives 50 premium and 150 per cycle.
                dwelling.SilverPremiumBonus = PremiumPart(level.Production).Silver;
                dwelling.SilverForCycle = BuildingPlansConverter.ToResourcePack(level.Production).Silver + dwelling.SilverPremiumBonus;
            }
            else if (building is PineTree)
                ((PineTree)building).CrystalForCycle = BuildingPlansConverter.ToResourcePack(level.Production).Crystal;
            else if (building is Warehouse)
            {
                var warehouse = (Warehouse)building;
                // The level's limits set the warehouse's three resource capacities.
                ResourcePack limits = BuildingPlansConverter.ToResourcePack(level.Limits);
                warehouse.Resource1 = limits.Resource1;
                warehouse.Resource2 = limits.Resource2;
                warehouse.Resource3 = limits.Resource3;
            }
            else if (building is Library)
                ((Library)building).ItemsIncrement = level.Slots;
            else if (building is FirstBuy)
            {
                var firstBuy = (FirstBuy)building;
                // As with the dwelling, the yield shown includes the premium share.
                firstBuy.PremiumBonus = PremiumPart(level.Production);
                firstBuy.ProductionBonus = Add(BuildingPlansConverter.ToResourcePack(level.Production), firstBuy.PremiumBonus);
                firstBuy.LibraryIncrement = level.Slots;
                firstBuy.WarehouseIncrement = BuildingPlansConverter.ToResourcePack(level.Limits);
                firstBuy.PetImage = design.ModelsPath;
            }
            else if (building is HeroesBuff)
                FillHeroesBuff((HeroesBuff)building, level);
            else if (building is Guild)
            {
                var guild = (Guild)building;
                // Any working state other than Idle, Finished included, counts as processing.
                guild.IsProcessing = guild.WorkingState != WorkingState.Idle;
                guild.PremiumBonus = PremiumPart(level.Production);
                guild.ProductionBonus = Add(BuildingPlansConverter.ToResourcePack(level.Production), guild.PremiumBonus);
            }
            // Raised once, after every field is set, so the view redraws from a complete state.
            building.NotifyChanged();
        }

        /// <summary>
        /// The running cycle's time left by the model's clock, its progress and its gold price.
        /// </summary>
        private void FillProcess(ProcessBuilding building, Construction construction, Constructon design,
            ConstructionLevel level, ConstructionLevel nextLevel)
        {
            // How the duration is found depends on the building type; see CycleDuration.
            int duration = CycleDuration(building, construction, level);
            int secondsLeft = 0;
            // Only a working cycle has time left, clamped at 0 once it is overdue. Start 1000,
            // duration 300 and server time 1200 give 100 seconds left.
            if (construction.ProductionState == ProductionState.WORK)
                secondsLeft = (int)System.Math.Max(0, construction.StartTime + duration - _modelData.ServerTime);
            building.WorkingState = ToWorkingState(construction.ProductionState);
            building.SecondsLeft = secondsLeft;
            // With 100 of 300 seconds left, progress is 1 - 100/300, about 0.67. Idle, finished or
            // zero-length cycles show 0.
            building.ProcessProgress = duration > 0 && building.WorkingState == WorkingState.Working
                ? 1f - (float)secondsLeft / duration
                : 0f;
            // An idle transmutation's estimate follows the crystals put in (FillTransmutation).
            if (!(building is Transmutation) || construction.ProductionState != ProductionState.REST)
                building.Estimate = duration;
            // Free skips make hurrying cost nothing. Otherwise the price follows the seconds left,
            // so a building that isn't working costs 0.
            building.HurryUpPrice = HasFreeSkips(design) ? 0 : GoldPrice(secondsLeft);
            building.CanBeSkipped = !_disabledBuildings.Contains(design.persistentId);
            // True when the next level raises the heroes, friends or slots limit. At the top level
            // this is always false.
            building.NewSlotWillBeOpenedWithUpgrade = nextLevel.MaxHeroes > level.MaxHeroes
                || nextLevel.MaxFriends > level.MaxFriends || nextLevel.Slots > level.Slots;
            var heroProcessBuilding = building as HeroProcessBuilding;
            if (heroProcessBuilding != null)
                heroProcessBuilding.MaxHeroes = level.MaxHeroes;
        }

        /// <summary>
        /// A building of the free-skips event is hurried for nothing while the lord has skips left.
        /// </summary>
        private bool HasFreeSkips(Constructon design)
        {
            return _modelData.LordInfo.FreeSkips > 0 && StaticDataCache.SocialRoot.freeSkipsEventBuildings.Exists(c => c.Id == design.Id);
        }

        private static int CycleDuration(ProcessBuilding building, Construction construction, ConstructionLevel level)
        {
            // A transmutation's time is its first cycle's duration per crystal times the crystals
            // in it: 60 seconds and 5 crystals give 300. No cycles gives 0.
            if (building is Transmutation)
                return level.Cycles.Count > 0 ? level.Cycles[0].Duration * construction.CustomValue : 0;
            // Other buildings use the cycle the model names, or the level's own CycleDuration when
            // that index is out of range.
            if (construction.Cycle < level.Cycles.Count)
                return level.Cycles[construction.Cycle].Duration;
            return level.CycleDuration;
        }

        /// <summary>
        /// One gold for each started SecondsPerGold left; nothing left costs nothing.
        /// </summary>
        private int GoldPrice(int secondsLeft)
        {
            // A rate of zero or below makes every hurry free and avoids dividing by zero.
            if (_goldPriceCycleTable.SecondsPerGold <= 0)
                return 0;
            // Ceiling division: at 60 seconds per gold, 61 seconds cost 2 gold, 60 seconds cost 1
            // and 0 seconds cost 0.
            return (secondsLeft + _goldPriceCycleTable.SecondsPerGold - 1) / _goldPriceCycleTable.SecondsPerGold;
        }

        /// <summary>
        /// Slot i of the window shows cycle i; a window's slots past the last cycle repeat it.
        /// </summary>
        private void FillProduction(ProductionBuilding building, Construction construction, ConstructionLevel level,
            ConstructionLevel nextLevel)
        {
            // The amount shown in a custom cycle is saved before the rebuild, so the player's
            // choice survives a refill. With several custom cycles, the last one wins.
            ResourcePack customAmount = new ResourcePack();
            foreach (ProductionCycle old in building.ProductionCycles)
            {
                if (old.IsCustom)
                    customAmount = old.UIProductionBonus;
            }
            // The cycles are rebuilt from scratch on each fill.
            building.ProductionCycles.Clear();
            for (int i = 0; i < level.Cycles.Count; i++)
            {
                BuildingCycle cycle = level.Cycles[i];
                // If the next level has fewer cycles, this cycle is repeated, so its next-level
                // values equal the current ones.
                BuildingCycle nextCycle = i < nextLevel.Cycles.Count ? nextLevel.Cycles[i] : cycle;
                int amount = 1;
                // Fixed cycles use amount 1. A running custom cycle uses the amount the model
                // recorded. Otherwise it uses the saved choice, raised to the cycle's minimum:
                // minimum 5 with 3 saved gives 5.
                if (cycle.IsCustom)
                {
                    amount = construction.ProductionState != ProductionState.REST && construction.Cycle == i
                        ? construction.CustomValue
                        : System.Math.Max(cycle.MinCustomValue, customAmount.Crystal);
                }
                // Premium, price and yield all scale by the amount, each truncated to whole units.
                ResourcePack premium = Times(PremiumPart(cycle.Production), amount);
                ResourcePack price = Times(BuildingPlansConverter.ToResourcePack(cycle.Price), amount);
                // Only custom cycles get the discount: 200 silver at 0.25 off becomes 150.
                if (cycle.IsCustom)
                    price.Silver = (int)(price.Silver * (1f - _productionDiscount));
                // HurryUpPrice here covers a whole cycle. MaxAvaliableProductionBonus is the
                // player's silver divided by the base silver price, so 1000 silver at 30 gives 33,
                // or 999 when the cycle costs no silver. UIProductionBonus records the amount so
                // the next refill can restore it.
                building.ProductionCycles.Add(new ProductionCycle
                {
                    Index = i,
                    CycleDescription = cycle.Caption,
                    CycleDuration = cycle.Duration,
                    Price = price,
                    ProductionBonus = Add(Times(BuildingPlansConverter.ToResourcePack(cycle.Production), amount), premium),
                    PremiumBonus = premium,
                    NextLevelPrice = Times(BuildingPlansConverter.ToResourcePack(nextCycle.Price), amount),
                    NextLevelProductionBonus = Times(BuildingPlansConverter.ToResourcePack(nextCycle.Production), amount),
                    HurryUpPrice = GoldPrice(cycle.Duration),
                    CanBeSkipped = building.CanBeSkipped,
                    IsCustom = cycle.IsCustom,
                    MinCustomValue = cycle.MinCustomValue,
                    MaxAvaliableProductionBonus = cycle.Price != null && cycle.Price.Silver > 0
                        ? _modelData.Resources.Silver / cycle.Price.Silver
                        : 999,
                    UIProductionBonus = new ResourcePack { Crystal = amount },
                    CustomTooltip = string.Empty,
                    Discount = cycle.IsCustom ? (int)(_productionDiscount * 100) : 0
                });
            }
            // A cycle is active only when the building isn't resting and the cycle index is within
            // range.
            building.ActiveCycle = construction.ProductionState != ProductionState.REST && construction.Cycle < building.ProductionCycles.Count
                ? building.ProductionCycles[construction.Cycle]
                : null;
            // The active cycle's whole-cycle price is replaced by the price for the time actually
            // left, set in FillProcess.
            if (building.ActiveCycle != null)
                building.ActiveCycle.HurryUpPrice = building.HurryUpPrice;
            building.MaxFriends = level.MaxFriends;
            // mdIndex packs four 4-bit slots, slot i in bits 4i to 4i+3, holding min(i, last)
            // floored at 0. Three cycles give slots 0, 1, 2, 2, which is 0x2210. With no cycles,
            // every slot is 0.
            int last = building.ProductionCycles.Count - 1;
            int mdIndex = 0;
            for (int slot = 0; slot < 4; slot++)
                mdIndex |= System.Math.Max(0, System.Math.Min(slot, last)) << (4 * slot);
            building.mdIndex = mdIndex;
            building.uiIndex = 0;
        }

        /// <summary>
        /// The tavern's quest is its level's cycle the model names; the heroes in it bring their
        /// stat, and each gets the quest's experience (more with premium and a first-buy building).
        /// </summary>
        private void FillTavern(Tavern tavern, Construction construction, ConstructionLevel level, ConstructionLevel nextLevel)
        {
            // A level with no cycles leaves the tavern as it was.
            if (level.Cycles.Count == 0)
                return;
            // An out-of-range cycle index falls back to the first quest.
            int index = construction.Cycle < level.Cycles.Count ? construction.Cycle : 0;
            BuildingCycle quest = level.Cycles[index];
            BuildingCycle nextQuest = index < nextLevel.Cycles.Count ? nextLevel.Cycles[index] : quest;
            // An empty Stat marks a patrol. Otherwise the text must be a StatType name, or
            // Enum.Parse throws.
            StatType stat = string.IsNullOrEmpty(quest.Stat) ? StatType.None : (StatType)System.Enum.Parse(typeof(StatType), quest.Stat);
            int currentStat = 0;
            // Heroes whose stats aren't loaded add nothing to the sum.
            foreach (ViewModel.Entities.Hero hero in tavern.HeroesInBuilding)
            {
                if (stat != StatType.None && hero.HeroStatsContainer.HeroStats != null)
                    currentStat += (int)hero.HeroStatsContainer.HeroStats[stat];
            }
            // Premium adds a truncated share of the experience: 150 at 0.2 adds 30.
            int premiumAdd = _modelData.IsPremiumAccount() ? (int)(quest.Experience * _premiumAccountTavernBonus) : 0;
            // Integer percent with truncation: 150 at 10 adds 15, and 155 at 10 also adds 15.
            int firstBuyAdd = OwnsFirstBuy() ? quest.Experience * _firstBuyHeroExpBonus / 100 : 0;
            tavern.QuestTitle = quest.Caption;
            tavern.Description = quest.Description;
            tavern.StatType = stat;
            tavern.IsPatrol = stat == StatType.None;
            tavern.CurrentStat = currentStat;
            tavern.MaxStat = quest.RequiredStat;
            tavern.EnergeDecrease = quest.Energy;
            tavern.SilverPrice = BuildingPlansConverter.ToResourcePack(quest.Price).Silver;
            // CanBeSkiped copies the CanBeSkipped value that FillProcess set.
            tavern.CanBeSkiped = tavern.CanBeSkipped;
            tavern.PremiumResource = PremiumPart(quest.Production);
            // The current reward includes the premium share; the next-level reward and per-hero
            // next-level experience don't.
            tavern.GuaranteedReward = quest.Experience + premiumAdd;
            tavern.GuaranteedRewardNextLevel = nextQuest.Experience;
            tavern.GuaranteedRewardPremiumAdd = premiumAdd;
            // Each hero is listed with the full experience, not a split share.
            tavern.GuarantyExpPerHero = ExpPerHero(tavern, quest.Experience + premiumAdd);
            tavern.GuarantyExpPerHeroNextLevel = ExpPerHero(tavern, nextQuest.Experience);
            tavern.AdditionalExpReward = firstBuyAdd;
            tavern.AdditionalExpRewardNextLevel = OwnsFirstBuy() ? nextQuest.Experience * _firstBuyHeroExpBonus / 100 : 0;
            tavern.AdditionalExpRewardPremiumAdd = premiumAdd;
            tavern.QuestReward = QuestReward(tavern, quest);
            tavern.QuestRewardNextLevel = QuestReward(tavern, nextQuest);
        }

        private Reward QuestReward(Tavern tavern, BuildingCycle quest)
        {
            var reward = new Reward();
            reward.Resources = Add(BuildingPlansConverter.ToResourcePack(quest.Production), PremiumPart(quest.Production));
            return reward;
        }

        private static List<ExpToHero> ExpPerHero(Building building, int experience)
        {
            var result = new List<ExpToHero>();
            foreach (ViewModel.Entities.Hero hero in building.HeroesInBuilding)
                result.Add(new ExpToHero { Hero = hero, Expirience = experience });
            return result;
        }

        /// <summary>
        /// Scans all of the player's buildings for one whose design type is FirstBuy. A tavern fill
        /// runs this scan twice.
        /// </summary>
        private bool OwnsFirstBuy()
        {
            foreach (Construction construction in _modelData.Buildings)
            {
                Constructon design = GetConstruction(construction.PersistentId);
                if (design != null && design.Type == EConstructionType.FirstBuy)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Each bath cycle costs its price plus the bath price of each hero's level, and gives each
        /// hero its energy up to his maximum.
        /// </summary>
        private void FillBath(Bath bath, Construction construction, ConstructionLevel level)
        {
            // The price table's entry 0 is for level 1. Levels past the table use its last entry,
            // and levels 0 or below use its first. With prices [10, 20, 30], heroes of levels 2
            // and 5 add 20 + 30 = 50.
            int heroesPrice = 0;
            foreach (ViewModel.Entities.Hero hero in bath.HeroesInBuilding)
            {
                List<int> prices = _bathPriceToHeroLevel.Silver;
                if (prices.Count > 0)
                    heroesPrice += prices[System.Math.Max(0, System.Math.Min(hero.Level, prices.Count) - 1)];
            }
            bath.BathCycles.Clear();
            for (int i = 0; i < level.Cycles.Count; i++)
            {
                BuildingCycle cycle = level.Cycles[i];
                ResourcePack price = BuildingPlansConverter.ToResourcePack(cycle.Price);
                // The heroes' total is added to every cycle's silver price.
                price.Silver += heroesPrice;
                var bathCycle = new BathCycle
                {
                    Index = i,
                    CycleDescription = cycle.Caption,
                    CycleDuration = cycle.Duration,
                    Price = price,
                    EnergyToGive = cycle.Energy
                };
                foreach (ViewModel.Entities.Hero hero in bath.HeroesInBuilding)
                    bathCycle.EnergyPerHero[hero] = System.Math.Min(cycle.Energy, hero.MaxEnergy - hero.Energy);
                bath.BathCycles.Add(bathCycle);
            }
            // As with production, only a bath that isn't resting and whose cycle is within range
            // has an active cycle.
            bath.ActiveCycle = construction.ProductionState != ProductionState.REST && construction.Cycle < bath.BathCycles.Count
                ? bath.BathCycles[construction.Cycle]
                : null;
        }

        /// <summary>
        /// An idle transmutation shows the crystals the player put in, up to its slots; a running
        /// one the crystals it turns; a finished one the talents it made.
        /// </summary>
        private void FillTransmutation(Transmutation transmutation, Construction construction, ConstructionLevel level)
        {
            transmutation.SlotsCount = level.Slots;
            // When idle, the count is the player's choice limited by slots and by crystals owned:
            // 8 chosen, 6 slots and 4 owned give 4. Otherwise it is the model's recorded count.
            int filled = construction.ProductionState == ProductionState.REST
                ? System.Math.Min(System.Math.Min(transmutation.UICrystalCount, level.Slots), _modelData.Resources.Crystal)
                : construction.CustomValue;
            transmutation.FIlledSlotsCount = filled;
            // A level without cycles uses a default cycle.
            BuildingCycle cycle = level.Cycles.Count > 0 ? level.Cycles[0] : new BuildingCycle();
            // Price and estimate scale with the crystals: 10 silver and 60 seconds per crystal
            // with 4 crystals give 40 silver and 240 seconds.
            transmutation.SilverPrice = BuildingPlansConverter.ToResourcePack(cycle.Price).Silver * filled;
            if (construction.ProductionState == ProductionState.REST)
                transmutation.Estimate = cycle.Duration * filled;
            transmutation.CraftedTalents.Clear();
            // Each crafted id is checked against the whole inventory. Ids not found are skipped,
            // and every matching talent is added.
            foreach (long id in construction.CraftedTalents)
            {
                foreach (ModelData.Talent talent in _modelData.UserInventory)
                {
                    if (talent.Id == id)
                        transmutation.CraftedTalents.Add(_talentMapper.Create(talent));
                }
            }
        }

        /// <summary>
        /// The buff's role, the sale on its heroes and its two stats with their tooltips.
        /// </summary>
        private void FillHeroesBuff(HeroesBuff buff, ConstructionLevel level)
        {
            // Fewer than two cycles leaves the buff unchanged; cycles past the second are ignored.
            if (level.Cycles.Count < 2)
                return;
            BuildingCycle first = level.Cycles[0];
            BuildingCycle second = level.Cycles[1];
            buff.RoleName = level.Role;
            buff.HeroSale = level.HeroSale;
            buff.Stat1Name = first.Stat;
            buff.Stat1Increment = first.StatBonus;
            buff.Stat1Tooltip = StatTooltipText(first.Stat);
            buff.Stat2Name = second.Stat;
            buff.Stat2Increment = second.StatBonus;
            buff.Stat2Tooltip = StatTooltipText(second.Stat);
        }

        private string StatTooltipText(string stat)
        {
            // Returns the first tooltip whose stat matches exactly, or an empty string if none
            // does.
            foreach (StatTooltip tooltip in _charStatTooltips)
            {
                if (tooltip.stat == stat)
                    return tooltip.tooltip;
            }
            return string.Empty;
        }

        /// <summary>
        /// What premium adds to a yield: its share of each resource while the account is premium.
        /// </summary>
        private ResourcePack PremiumPart(CastleTypes.ResourceTable production)
        {
            // Without premium the share is an empty pack, so callers can always add it.
            if (!_modelData.IsPremiumAccount())
                return new ResourcePack();
            return Times(BuildingPlansConverter.ToResourcePack(production), _premiumAccountBonus);
        }

        /// <summary>
        /// Each resource is scaled, then truncated toward zero: 7 silver at 0.5 gives 3.
        /// </summary>
        private static ResourcePack Times(ResourcePack pack, float factor)
        {
            return new ResourcePack
            {
                Silver = (int)(pack.Silver * factor), Gold = (int)(pack.Gold * factor),
                Crystal = (int)(pack.Crystal * factor), Population = (int)(pack.Population * factor),
                Resource1 = (int)(pack.Resource1 * factor), Resource2 = (int)(pack.Resource2 * factor),
                Resource3 = (int)(pack.Resource3 * factor)
            };
        }

        /// <summary>
        /// Sums field by field into a new pack and leaves both inputs unchanged.
        /// </summary>
        private static ResourcePack Add(ResourcePack a, ResourcePack b)
        {
            return new ResourcePack
            {
                Silver = a.Silver + b.Silver, Gold = a.Gold + b.Gold, Crystal = a.Crystal + b.Crystal,
                Population = a.Population + b.Population, Resource1 = a.Resource1 + b.Resource1,
                Resource2 = a.Resource2 + b.Resource2, Resource3 = a.Resource3 + b.Resource3
            };
        }

        /// <summary>
        /// Returns the first design with that Id, or null if none matches.
        /// </summary>
        private Constructon GetConstruction(int persistentId)
        {
            foreach (Constructon construction in _constructions)
            {
                if (construction.Id == persistentId)
                    return construction;
            }
            return null;
        }

        /// <summary>
        /// Any state other than WORK or WAITING_FOR_COLLECTION, REST included, shows as Idle.
        /// </summary>
        private static WorkingState ToWorkingState(ProductionState state)
        {
            switch (state)
            {
                case ProductionState.WORK:
                    return WorkingState.Working;
                case ProductionState.WAITING_FOR_COLLECTION:
                    return WorkingState.Finished;
                default:
                    return WorkingState.Idle;
            }
        }
    }
}

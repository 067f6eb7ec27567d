using System.Collections.Generic;
using CastleTypes;
using ModelData;
using ViewModel.Entities;
using ViewModel.Entities.BuildingPlans;
using ViewModel.Entities.Buildings;
using Hero = CastleTypes.Hero;

namespace ViewControllers.Converters
{
    /// <summary>
    /// Makes the view of a building standing in the castle from the player's building and its
    /// design record.
    /// </summary>
    public class BuildingsConverter
    {
        private readonly List<Constructon> _constructions;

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
        }

        /// <summary>
        /// An empty building of the kind its design record's type calls for.
        /// </summary>
        public Building CreateEmptyBuilding(int persistentId)
        {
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
                default:
                    return new Building();
            }
        }

        /// <summary>
        /// The level counts from 0 and indexes the design's levels; the last one is the highest.
        /// </summary>
        public void FillBuilding(Building building, Construction construction)
        {
            Constructon design = GetConstruction(construction.PersistentId);
            building.Level = construction.Level;
            if (design != null)
            {
                if (building.BuildingPlan == null || building.BuildingPlan.Id != design.Id)
                    building.BuildingPlan = new BuildingPlan { Id = design.Id, Name = design.Caption };
                building.BuildingPlan.Level = construction.Level;
                building.MaxLevel = design.Levels.Count - 1;
                int next = construction.Level + 1;
                building.PriceForLevelUp = next < design.Levels.Count
                    ? BuildingPlansConverter.ToResourcePack(design.Levels[next].Price)
                    : new ResourcePack();
            }
            var processBuilding = building as ProcessBuilding;
            if (processBuilding != null)
                processBuilding.WorkingState = ToWorkingState(construction.ProductionState);
        }

        private Constructon GetConstruction(int persistentId)
        {
            foreach (Constructon construction in _constructions)
            {
                if (construction.Id == persistentId)
                    return construction;
            }
            return null;
        }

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

using CastleTypes;
using Lobby.Tools;
using ModelData;
using ViewModel.Entities;
using ViewModel.Entities.BuildingPlans;

namespace ViewControllers.Converters
{
    /// <summary>
    /// Makes the construction panel's plans from the design records of buildings and from the
    /// buildings in the lord's pocket.
    /// </summary>
    public class BuildingPlansConverter
    {
        private readonly ModelData.ModelData _modelData;
        private readonly ConfigData _configData;

        public BuildingPlansConverter(ForceParameters forceParameters, HeroClassesTable heroClassesTable,
            StatsBudgetContainer statsBudget, ModelData.ModelData modelData, ConfigData configData)
        {
            _modelData = modelData;
            _configData = configData;
        }

        /// <summary>
        /// An empty plan of the kind the building's type calls for.
        /// </summary>
        public BuildingPlan CreateBuildingPlan(Constructon construction)
        {
            if (construction.Type == EConstructionType.Production)
                return new ProductionBuildingPlan();
            return new BuildingPlan();
        }

        /// <summary>
        /// A plan to buy: the price of its first level, how many of it stand in the castle, the lord
        /// level it needs and how many may stand.
        /// </summary>
        public void FillBuildingPlan(BuildingPlan plan, Constructon construction)
        {
            FillCommon(plan, construction);
            plan.Level = 0;
            plan.ConstructionTab = ConstructionTabType.Tower;
            plan.ResourcePrice = ToResourcePack(construction.GetBuyPrice(_configData));
            plan.NumberOfBuildings = CountBuildings(construction.Id);
            plan.LevelRequired = construction.LevelRequired;
            plan.MaxNumberOfBuildings = construction.MaxCount;
        }

        /// <summary>
        /// A pocketed building on the pocket tab: it keeps its level and is placed for free.
        /// </summary>
        public void FillPocketPlan(BuildingPlan plan, Construction pocketed, Constructon construction)
        {
            if (construction != null)
                FillCommon(plan, construction);
            plan.Level = pocketed.Level;
            plan.ConstructionTab = ConstructionTabType.Pocket;
            plan.ResourcePrice = new ResourcePack();
        }

        /// <summary>
        /// The plan that opens the grade after the given one, named after that grade.
        /// </summary>
        public void FillExpansionPlan(ExpansionPlan plan, int expansionLevel)
        {
            plan.Name = StaticDataCache.SocialRoot.Map.Grades[expansionLevel + 1].Caption;
            plan.ExpansionLevel = expansionLevel;
            plan.Level = expansionLevel;
            plan.ConstructionTab = ConstructionTabType.Tower;
        }

        /// <summary>
        /// A design price as a view pack.
        /// </summary>
        public static ResourcePack ToResourcePack(CastleTypes.ResourceTable price)
        {
            if (price == null)
                return new ResourcePack();
            return new ResourcePack
            {
                Silver = price.Silver, Gold = price.Gold, Crystal = price.Crystal, Population = price.Population,
                Resource1 = price.Resource1, Resource2 = price.Resource2, Resource3 = price.Resource3
            };
        }

        private static void FillCommon(BuildingPlan plan, Constructon construction)
        {
            plan.Id = construction.Id;
            plan.Name = construction.Caption;
            plan.Tooltip = construction.Tooltip;
        }

        private int CountBuildings(int persistentId)
        {
            int count = 0;
            foreach (Construction building in _modelData.Buildings)
            {
                if (building.PersistentId == persistentId)
                    count++;
            }
            return count;
        }
    }
}

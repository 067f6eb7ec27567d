/*
 * Builds the construction panel's plan list from three sources: design plans from the construction
 * list, pocket plans from the stored buildings, and a single expansion plan while the territory is
 * below its maximum. Two dictionaries map each shown plan back to its model object, so panel
 * requests can be routed to the influence. Model events on the pocket, the buildings and the lord
 * info refresh or replace plans. The scene's building-started event is turned back into the plan
 * the panel knows.
 */
using System.Collections.Generic;
using CastleTypes;
using ModelData;
using ModelData.BasicTypes;
using ModelData.Influence2Logic;
using ViewControllers.Converters;
using ViewModel;
using ViewModel.Entities;
using ViewModel.Entities.BuildingPlans;
using ViewModel.Models;

namespace ViewControllers.Controllers
{
    /// <summary>
    /// Keeps the construction panel in step with the design's buildings, the lord's pocket and the
    /// castle's territory, and sends what the panel asks to build.
    /// </summary>
    public class BuildingPlansController
    {
        private readonly IComponentsAccessor _accessors;
        private readonly IGameScreenDispatcher _dispatcher;
        private readonly IBuildingPlansInfluence _influence;
        private readonly BuildingPlansConverter _converter;
        private readonly BuildingPlansViewModel _plans;
        /// <summary>
        /// The full design list. It is also searched by Id to find a pocketed building's design and
        /// a first-purchase plan's construction.
        /// </summary>
        private readonly List<Constructon> _constructions;
        private readonly int _maxExpansionLevel;
        /// <summary>
        /// Both dictionaries are keyed by the view plan; a lookup by model object scans their
        /// pairs.
        /// </summary>
        private readonly Dictionary<BuildingPlan, Constructon> _designPlans = new Dictionary<BuildingPlan, Constructon>();
        private readonly Dictionary<BuildingPlan, Construction> _pocketPlans = new Dictionary<BuildingPlan, Construction>();
        /// <summary>
        /// The expansion plan now in the panel, or null at the maximum level. UpdateExpansion
        /// replaces it rather than refilling it.
        /// </summary>
        private ExpansionPlan _expansionPlan;

        public BuildingPlansController(IComponentsAccessor accessors, IGameScreenDispatcher dispatcher,
            IBuildingPlansInfluence influence, List<Constructon> constructions, List<ConstructionTabDesc> tabs,
            int maxExpansionLevel, BuildingPlansConverter converter)
        {
            _accessors = accessors;
            _dispatcher = dispatcher;
            _influence = influence;
            _converter = converter;
            _plans = dispatcher.ViewModels.BuildingPlans;
            _constructions = constructions;
            _maxExpansionLevel = maxExpansionLevel;

            // The gate and the academy stand from the start and are not offered.
            foreach (Constructon construction in constructions)
            {
                if (construction.Type == EConstructionType.StaticGate || construction.Type == EConstructionType.Academy)
                    continue;
                BuildingPlan plan = converter.CreateBuildingPlan(construction);
                // Creating and filling are separate steps because OnBuildingsChanged refills this
                // same plan object in place later.
                converter.FillBuildingPlan(plan, construction);
                _designPlans.Add(plan, construction);
                _plans.Add(plan);
            }
            // Pocket plans follow the design plans and come before the expansion plan in the list.
            foreach (Construction pocketed in accessors.ModelData.Pocket)
                AddPocketPlan(pocketed);
            UpdateExpansion();

            var tabDescriptions = new List<ConstructionTabsDescription>();
            foreach (ConstructionTabDesc tab in tabs)
            {
                // The tab type is cast straight to the view enum, so both enums must share the
                // same numeric values.
                tabDescriptions.Add(new ConstructionTabsDescription
                {
                    TabType = (ConstructionTabType)tab.TabType,
                    IconPath = tab.IconPath,
                    Tooltip = tab.Tooltip
                });
            }
            _plans.Tabs = tabDescriptions;

            ModelData.ModelData modelData = accessors.ModelData;
            // Handlers are attached only after the initial lists are built. Items already in the
            // pocket are covered by the loop above.
            modelData.Pocket.OnAddEvent += OnPocketAdded;
            modelData.Pocket.OnRemoveEvent += OnPocketRemoved;
            modelData.Buildings.OnAddEvent += OnBuildingsChanged;
            modelData.Buildings.OnRemoveEvent += OnBuildingsChanged;
            modelData.LordInfo.OnPropertiesChangeEvent += OnLordInfoChanged;
            accessors.SceneEvents.BuildingProcessStarted += OnBuildingProcessStarted;

            dispatcher.StartBuildingConstruction += OnStartBuildingConstruction;
            dispatcher.SetBuildingMode += OnSetBuildingMode;
            dispatcher.SellBuildingFromPocket += OnSellBuildingFromPocket;
        }

        private void AddPocketPlan(Construction pocketed)
        {
            var plan = new BuildingPlan();
            // The pocketed building's design is the construction whose Id equals its PersistentId.
            // List.Find yields null when none matches.
            _converter.FillPocketPlan(plan, pocketed, _constructions.Find(c => c.Id == pocketed.PersistentId));
            // Each plan is created new, so Dictionary.Add never meets a duplicate key here.
            _pocketPlans.Add(plan, pocketed);
            _plans.Add(plan);
        }

        private void OnPocketAdded(Set<Construction> pocket, Construction pocketed)
        {
            AddPocketPlan(pocketed);
        }

        private void OnPocketRemoved(Set<Construction> pocket, Construction pocketed)
        {
            // Removing from the dictionary inside its foreach works only because the loop returns
            // at once; iterating on would throw. Only the first plan for the removed building is
            // dropped.
            foreach (KeyValuePair<BuildingPlan, Construction> pair in _pocketPlans)
            {
                if (pair.Value == pocketed)
                {
                    _pocketPlans.Remove(pair.Key);
                    _plans.Remove(pair.Key);
                    return;
                }
            }
        }

        /// <summary>
        /// A building placed or removed changes how many of its plan stand.
        /// </summary>
        private void OnBuildingsChanged(Set<Construction> buildings, Construction building)
        {
            // Every design plan whose Id matches the building's PersistentId is refilled from its
            // whole design, so adding and removing share this handler.
            foreach (KeyValuePair<BuildingPlan, Constructon> pair in _designPlans)
            {
                if (pair.Value.Id == building.PersistentId)
                    _converter.FillBuildingPlan(pair.Key, pair.Value);
            }
        }

        private void OnLordInfoChanged(ModelDataObject lordInfo)
        {
            UpdateExpansion();
        }

        /// <summary>
        /// The territory level is the opened map grade; while a grade is left, the plan that opens
        /// the next one is offered at the present level, as the panel builds it only there.
        /// </summary>
        private void UpdateExpansion()
        {
            // Any lord property change calls this method, so the old plan is dropped and rebuilt
            // even when the level is unchanged. With _maxExpansionLevel 3, level 2 gets a plan
            // filled for level 2, while level 3 gets none.
            int level = _accessors.ModelData.LordInfo.LevelOfExpansion;
            _plans.ExtensionLevel = level;
            if (_expansionPlan != null)
            {
                _plans.Remove(_expansionPlan);
                _expansionPlan = null;
            }
            if (level < _maxExpansionLevel)
            {
                _expansionPlan = new ExpansionPlan();
                _converter.FillExpansionPlan(_expansionPlan, level);
                _plans.Add(_expansionPlan);
            }
        }

        private void OnBuildingProcessStarted(Constructon construction)
        {
            foreach (KeyValuePair<BuildingPlan, Constructon> pair in _designPlans)
            {
                // Matched by the construction object itself, not by Id.
                if (pair.Value == construction)
                {
                    _dispatcher.BuildingStarted(pair.Key);
                    return;
                }
            }
        }

        private void OnStartBuildingConstruction(BuildingPlan plan)
        {
            Construction pocketed;
            Constructon construction;
            // Expansion is checked by type first, then pocket plans, then design plans, and
            // finally first-purchase plans by Id. A plan that matches none of these is ignored.
            if (plan is ExpansionPlan)
                _influence.MakeExpansion();
            else if (_pocketPlans.TryGetValue(plan, out pocketed))
                _influence.BuildFromPocket(pocketed);
            else if (_designPlans.TryGetValue(plan, out construction))
                _influence.StartBuildingConstruction(construction);
            else if (plan is FirstBuyPlan)
                _influence.StartBuildingConstruction(_constructions.Find(c => c.Id == plan.Id));
        }

        private void OnSetBuildingMode(BuildingMode mode)
        {
            _influence.SetBuildingMode(ToBuildMode(mode));
        }

        private void OnSellBuildingFromPocket(BuildingPlan plan)
        {
            Construction pocketed;
            // Only plans from the pocket can be sold here, and design plans are ignored. The sale
            // goes through the buildings influence rather than _influence.
            if (_pocketPlans.TryGetValue(plan, out pocketed))
                _accessors.Influence2Logic.BuildingsInfluence.SellConstruction(pocketed);
        }

        /// <summary>
        /// The brush of a view mode; placing a bought or a first-purchase building both draw it.
        /// </summary>
        private static BuildMode ToBuildMode(BuildingMode mode)
        {
            // BuildingsController maps DRAW back to Build, so a FirstBuy mode is reported back as
            // Build. Any mode not listed gets NONE.
            switch (mode)
            {
                case BuildingMode.Build:
                case BuildingMode.FirstBuy:
                    return BuildMode.DRAW;
                case BuildingMode.Move:
                    return BuildMode.REPLACE;
                case BuildingMode.Rotate:
                    return BuildMode.ROTATE;
                case BuildingMode.Sell:
                    return BuildMode.DESTROY;
                case BuildingMode.StoreInPocket:
                    return BuildMode.MOVE_TO_POCKET;
                default:
                    return BuildMode.NONE;
            }
        }
    }
}

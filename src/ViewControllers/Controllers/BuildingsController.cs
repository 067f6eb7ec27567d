/*
 * Mirrors the provider's constructions as Building views, and the _constructions dictionary is the
 * only link between each view and its model object. Provider events create, drop or refill views.
 * Scene events are resolved from construction to view and sent on to the dispatcher, while window
 * requests from the dispatcher are resolved from view to construction and sent to the buildings
 * influence. CallWithConstruction and CallWithBuilding do these two lookups and drop any request
 * whose object is not tracked, so a stale view or an unknown construction has no effect.
 */
using System.Collections.Generic;
using ModelData;
using ModelData.Influence2Logic;
using ViewControllers.EventProviders;
using ViewModel;
using ViewModel.Entities;
using ViewModel.Entities.BuildingPlans;
using ViewModel.Entities.Buildings;
using ViewModel.Models;
using Friend = ModelData.Friend;

namespace ViewControllers.Controllers
{
    /// <summary>
    /// Keeps the view of the castle's buildings in step with the model and the scene, and sends
    /// what the building windows ask: selling, pocketing, upgrading, production, heroes and friends.
    /// </summary>
    public class BuildingsController
    {
        private readonly IGameScreenDispatcher _dispatcher;
        private readonly BuildingsDataProvider _provider;
        private readonly IBuildingsInfluence _influence;
        private readonly ObjectMapper<Construction, Building> _mapper;
        private readonly ObjectMapper<ModelData.Hero, ViewModel.Entities.Hero> _heroMapper;
        private readonly ObjectMapper<Friend, ViewModel.Entities.Friend> _friendMapper;
        private readonly BuildingsViewModel _buildings;
        /// <summary>
        /// Keyed by view. FindBuilding does the reverse lookup by scanning the pairs and comparing
        /// constructions with ==.
        /// </summary>
        private readonly Dictionary<Building, Construction> _constructions = new Dictionary<Building, Construction>();

        public BuildingsController(IGameScreenDispatcher dispatcher, BuildingsDataProvider provider,
            IBuildingsInfluence influence, ISceneEvents sceneEvents, ObjectMapper<Construction, Building> mapper,
            ObjectMapper<ModelData.Hero, ViewModel.Entities.Hero> heroMapper,
            ObjectMapper<Friend, ViewModel.Entities.Friend> friendMapper)
        {
            _dispatcher = dispatcher;
            _provider = provider;
            _influence = influence;
            _mapper = mapper;
            _heroMapper = heroMapper;
            _friendMapper = friendMapper;
            _buildings = dispatcher.ViewModels.Buildings;

            // Existing buildings go through the same handler as later ones, and the events are
            // attached only afterwards.
            foreach (Construction construction in provider.Buildings)
                OnBuildingAdded(construction);
            provider.BuildingAdded += OnBuildingAdded;
            provider.BuildingRemoved += OnBuildingRemoved;
            provider.BuildingChanged += OnBuildingChanged;

            sceneEvents.BuildingClickEvent += OnBuildingClick;
            // Gate, academy and castle clicks are forwarded to the dispatcher directly, with no
            // view lookup.
            sceneEvents.GateClickEvent += dispatcher.GateSelected;
            sceneEvents.AcademyClickEvent += dispatcher.AcademySelected;
            sceneEvents.CastleClickEvent += dispatcher.AlchemySelected;
            sceneEvents.BuildingMouseOverEvent += c => SetMouseOver(c, true);
            sceneEvents.BuildingMouseOutEvent += c => SetMouseOver(c, false);
            sceneEvents.BuildingMoved += OnBuildingMoved;
            sceneEvents.BuildingModeChanged += OnBuildingModeChanged;
            // A scene attempt only passes the view to the dispatcher. The actual sale or pocketing
            // runs only when the dispatcher later raises SellBuilding or MoveBuildingToPocket,
            // handled below.
            sceneEvents.SellConstructionAttempt += c => CallWithBuilding(c, dispatcher.SellBuildingAttempt);
            sceneEvents.MoveConstructionToPocketAttempt += c => CallWithBuilding(c, dispatcher.MoveBuildingToPocketAttempt);

            dispatcher.SellBuilding += b => CallWithConstruction(b, influence.SellConstruction);
            dispatcher.MoveBuildingToPocket += b => CallWithConstruction(b, influence.MoveConstructionToPocket);
            dispatcher.UpgradeBuilding += b => CallWithConstruction(b, influence.UpgradeBuilding);
            dispatcher.StopProduction += b => CallWithConstruction(b, influence.StopProduction);
            dispatcher.CollectTalents += b => CallWithConstruction(b, influence.CollectTalent);
            dispatcher.StartProduction += OnStartProduction;
            dispatcher.HurryUpProduction += OnHurryUpProduction;
            dispatcher.CollectResources += OnCollectResources;
            dispatcher.PlaceHeroToBuildingRequest += OnPlaceHero;
            dispatcher.RemoveHeroFromBuildingRequest += OnRemoveHero;
            dispatcher.PlaceFriendToBuildingRequest += OnPlaceFriend;
            dispatcher.RemoveFriendFromBuildingRequest += OnRemoveFriend;
            // Both requests only redraw the building from its model through Refill.
            dispatcher.SetTransmutationCrystalCount += t => Refill(t);
            dispatcher.SetCycleResourcesEventRequest += Refill;
            dispatcher.ViewModels.Lord.TimeChanged += OnTimeChanged;
        }

        /// <summary>
        /// Each second of the model's clock moves the running buildings' time left on.
        /// </summary>
        private void OnTimeChanged(int time)
        {
            // Only buildings in WORK are refilled on each tick. Others keep their last state until
            // a change event arrives.
            foreach (KeyValuePair<Building, Construction> pair in _constructions)
            {
                if (pair.Value.ProductionState == ProductionState.WORK)
                    _mapper.Fill(pair.Key, pair.Value);
            }
        }

        private void OnBuildingAdded(Construction construction)
        {
            // FillWorkers clears both lists before filling them, so running it again on every
            // change never duplicates entries.
            Building building = _mapper.Create(construction);
            FillWorkers(building, construction);
            _mapper.Fill(building, construction);
            // Each view comes fresh from Create, so the Add never meets a duplicate key.
            _constructions.Add(building, construction);
            _buildings.Add(building);
        }

        private void OnBuildingRemoved(Construction construction)
        {
            Building building = FindBuilding(construction);
            if (building == null)
                return;
            // The active building is cleared first so the view model never points at a removed
            // view.
            if (_buildings.ActiveBuilding == building)
                _buildings.ActiveBuilding = null;
            _constructions.Remove(building);
            _buildings.Remove(building);
        }

        private void OnBuildingChanged(Construction construction)
        {
            Building building = FindBuilding(construction);
            if (building == null)
                return;
            FillWorkers(building, construction);
            _mapper.Fill(building, construction);
        }

        /// <summary>
        /// The heroes and friends in a building are the ones the heroes and friends lists show.
        /// </summary>
        private void FillWorkers(Building building, Construction construction)
        {
            building.HeroesInBuilding.Clear();
            // Ids unknown to the provider are skipped. The heroes list entry whose ClassId equals
            // the hero's PersistentId is reused, so the building shows the same object as that
            // list. The loop keeps the last match, and a new view is created only when none is
            // listed.
            foreach (long id in construction.HeroesInBuilding)
            {
                ModelData.Hero hero = _provider.GetHeroById(id);
                if (hero == null)
                    continue;
                ViewModel.Entities.Hero view = null;
                foreach (ViewModel.Entities.Hero listed in _dispatcher.ViewModels.Heroes)
                {
                    if (listed.ClassId == hero.PersistentId)
                        view = listed;
                }
                building.HeroesInBuilding.Add(view != null ? view : _heroMapper.Create(hero));
            }
            building.FriendsInBuilding.Clear();
            // Friends follow the same rule as heroes, matched by UserId against the friends list.
            foreach (long userId in construction.FriendsInBuilding)
            {
                Friend friend = _provider.GetFriend(userId);
                if (friend == null)
                    continue;
                Player view = null;
                foreach (ViewModel.Entities.Friend listed in _dispatcher.ViewModels.Friends)
                {
                    if (listed.UserId == userId)
                        view = listed;
                }
                building.FriendsInBuilding.Add(view != null ? view : _friendMapper.Create(friend));
            }
        }

        /// <summary>
        /// The building clicked in the scene opens its window.
        /// </summary>
        private void OnBuildingClick(Construction construction)
        {
            CallWithBuilding(construction, _dispatcher.BuildingSelected);
        }

        private void SetMouseOver(Construction construction, bool isOver)
        {
            Building building = FindBuilding(construction);
            if (building != null)
                building.IsMouseOver = isOver;
        }

        private void OnBuildingMoved(Construction construction, ViewModel.Primitives.Vector3 position)
        {
            Building building = FindBuilding(construction);
            if (building != null)
                building.OvertipPosition = position;
        }

        private void OnBuildingModeChanged(BuildMode mode)
        {
            _buildings.BuildingMode = ToBuildingMode(mode);
        }

        private void OnStartProduction(Building building, int cycle, int customValue)
        {
            // The lambda captures cycle and customValue and runs only if the view is tracked.
            CallWithConstruction(building, c => _influence.StartProduction(c, cycle, customValue));
        }

        /// <summary>
        /// Gold ends the running cycle; the building waits for the answer meanwhile.
        /// </summary>
        private void OnHurryUpProduction(Building building)
        {
            Construction construction;
            var processBuilding = building as ProcessBuilding;
            // Only a tracked process building can be hurried. The waiting flag is set before
            // BuyCycle and cleared only by the callback passed to it.
            if (processBuilding == null || !_constructions.TryGetValue(building, out construction))
                return;
            processBuilding.IsWaitingHurryUpResponse = true;
            _influence.BuyCycle(construction, () => processBuilding.IsWaitingHurryUpResponse = false);
        }

        private void OnCollectResources(Building building)
        {
            var productionBuilding = building as ProductionBuilding;
            // A building that is not a production building collects with index 0.
            int uiIndex = productionBuilding != null ? productionBuilding.uiIndex : 0;
            CallWithConstruction(building, c => _influence.CollectResources(c, uiIndex));
        }

        private void OnPlaceHero(Building building, ViewModel.Entities.Hero hero)
        {
            // The view hero is matched to the model by ClassId. A hero the provider does not know
            // ends the request.
            ModelData.Hero mdHero = _provider.GetHero(hero.ClassId);
            if (mdHero != null)
                CallWithConstruction(building, c => _influence.PlaceHeroToBuilding(c, mdHero));
        }

        private void OnRemoveHero(Building building, ViewModel.Entities.Hero hero)
        {
            ModelData.Hero mdHero = _provider.GetHero(hero.ClassId);
            if (mdHero != null)
                CallWithConstruction(building, c => _influence.RemoveHeroFromBuilding(c, mdHero));
        }

        private void OnPlaceFriend(Building building, Player player)
        {
            // The view player is matched to the model friend by UserId, and an unknown friend ends
            // the request.
            Friend friend = _provider.GetFriend(player.UserId);
            if (friend != null)
                CallWithConstruction(building, c => _influence.PlaceFriendToBuilding(c, friend));
        }

        private void OnRemoveFriend(Building building, Player player)
        {
            Friend friend = _provider.GetFriend(player.UserId);
            if (friend != null)
                CallWithConstruction(building, c => _influence.RemoveFriendFromBuilding(c, friend));
        }

        /// <summary>
        /// The player's choice in a window (crystals, a custom cycle) is shown against the model again.
        /// </summary>
        private void Refill(Building building)
        {
            // The lambda captures the view, so it is refilled from its own construction.
            CallWithConstruction(building, c => _mapper.Fill(building, c));
        }

        private void CallWithConstruction(Building building, System.Action<Construction> action)
        {
            Construction construction;
            // A null view, or one not in the dictionary, is dropped without notice.
            if (building != null && _constructions.TryGetValue(building, out construction))
                action(construction);
        }

        private void CallWithBuilding(Construction construction, System.Action<Building> action)
        {
            Building building = FindBuilding(construction);
            if (building != null)
                action(building);
        }

        private Building FindBuilding(Construction construction)
        {
            foreach (KeyValuePair<Building, Construction> pair in _constructions)
            {
                if (pair.Value == construction)
                    return pair.Key;
            }
            return null;
        }

        private static BuildingMode ToBuildingMode(BuildMode mode)
        {
            // NEW_PLACE and REPLACE both show as Move. Any other brush, NONE included, shows as
            // Idle.
            switch (mode)
            {
                case BuildMode.DRAW:
                    return BuildingMode.Build;
                case BuildMode.NEW_PLACE:
                case BuildMode.REPLACE:
                    return BuildingMode.Move;
                case BuildMode.ROTATE:
                    return BuildingMode.Rotate;
                case BuildMode.DESTROY:
                    return BuildingMode.Sell;
                case BuildMode.MOVE_TO_POCKET:
                    return BuildingMode.StoreInPocket;
                default:
                    return BuildingMode.Idle;
            }
        }
    }
}

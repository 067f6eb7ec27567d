/*
 * Builds the lobby's UI layer at startup and exposes the few pieces other lobby code needs later.
 * CreateDispatcher loads the Flash game screen, records its window manager in static state and
 * returns the dispatcher that the constructor then takes. The constructor creates the watermark,
 * the building-process and map UI helpers, and the 3D construction and skin controllers, and turns
 * every scene collider into a trigger. When both UI flags allow it, it also wires the 2D view
 * controllers. Each of those controllers receives converters and ObjectMapper instances built from
 * the static database root, the player's model data and the config. Window-close events flow back
 * through the static OnLastWindowClosed action.
 */
using System;
using System.Collections.Generic;
using CastleTypes;
using FlashView.Dispatchers;
using FlashView.Screens;
using FlashView.WindowManager;
using ModelData.Quests;
using CydeRa;
using Src.Tools;
using Lobby.Configs;
using Lobby.Controllers.Constructions;
using Lobby.Controllers.Constructions.BuildingProcess;
using Lobby.Tools;
using Lobby.UI.Constructions.View;
using Lobby.UI.InteractionInterfaces;
using Lobby.UI.Skins;
using Render;
using ViewControllers;
using ViewControllers.Binds;
using ViewControllers.Controllers;
using ViewControllers.Converters;
using ViewControllers.EventProviders;
using ModelData;
using UnityEngine;
using Accessor = Lobby.Tools.Accessor;
using Config = Lobby.Configs.Config;
using HeroesConverter = ViewControllers.Converters.HeroesConverter;
using Hero = CastleTypes.Hero;
using Profiler = CydeRa.Profiler;
using SimpleFriend = ModelData.SimpleFriend;
using Talent = CastleTypes.Talent;
using ViewModel;
using ViewModel.Entities;

namespace Lobby.UI
{
    /// <summary>
    /// Only four controllers are kept as properties. The many view controllers built in
    /// InitializeViewControllers are created with new, and this class keeps no reference to them.
    /// </summary>
    public class UIControllersHolder
    {
        /// <summary>
        /// Static hook raised by OnWindowClosed when a window closes and no other window remains
        /// open. It is null-checked before the call, so leaving it unassigned is allowed.
        /// </summary>
        public static Action OnLastWindowClosed;
        /// <summary>
        /// Set by CreateDispatcher. Until that runs it stays null, and IsAnyWindowOpened then
        /// reports false instead of throwing.
        /// </summary>
        private static WindowManager _windowManager;
        
        /// <summary>
        /// Steps run in a fixed order: other components, then 2D UI, then 3D UI, then the collider
        /// pass. Each Profiler.Start has a matching Stop with the same first argument, so each
        /// block is timed on its own.
        /// </summary>
        public UIControllersHolder(ComponentsAccessor accessor, IGameScreenDispatcher dispatcher, IQuestsHandler questsHandler, 
            MatchmakingSettings matchmakingSettings, IIgnoreListStorage ignoreListStorage, SocialRoot dbRoot, AILogicParameters aiLogic)
        {
            Profiler.Start("Other components", "Watermark, BuildingProcessManager, MapUIController");

            // The watermark is only created when the config flag is on. Otherwise nothing is
            // created and the step is skipped silently.
            if (Config.ShowWatermark)
            {
                CLI.Debug("--Start initializing Watermarks...");
                Watermark.Create(accessor);
                CLI.Debug("--Watermarks initialized");
            }
            
            CLI.Debug("--Start initializing BuildingProcessManager...");
            // BuildingProcessManager receives the same dispatcher as the view controllers, so it
            // can reach the Flash screen even when the 2D controllers below are skipped.
            BuildingProcessManager = new BuildingProcessManager(accessor, dispatcher);
            CLI.Debug("--BuildingProcessManager initialized");

            CLI.Debug("--Start initializing MapUIController...");
            MapUIController = new MapUIController(accessor);
            CLI.Debug("--MapUIController initialized");
            
            Profiler.Stop("Other components");


            Profiler.Start("UI 2D components", "Инициализация 2D UI");
            // Both flags must be true. If either is false, no view controllers, converters or
            // mappers are created, but every other component in this constructor is still built.
            if (Config.ShowUI && Config.LoadUI)
            {
                InitializeViewControllers(accessor, dispatcher, matchmakingSettings, ignoreListStorage, questsHandler, dbRoot, aiLogic);
            }
            Profiler.Stop("UI 2D components");

            Profiler.Start("UI 3D components", "Инициализация 3D UI");
            CLI.Debug("--Start initializing BuildedConstructionsUIController...");
            // The 3D construction controller is built whatever the UI flags say.
            BuildedConstructionsUIController = new BuildedConstructionsController(accessor);            
            CLI.Debug("--BuildedConstructionsUIController initialized");

            if (Config.LogTalentsRoll)
            {
                CLI.Debug("--Start initializing TalentsRollLogger...");
                // The logger is stored on the static Accessor, not on this instance. When
                // LogTalentsRoll is off, Accessor.TalentsRollLogger is left as it was.
                Accessor.TalentsRollLogger = new TalentsRollLogger(accessor);
                CLI.Debug("--TalentsRollLogger initialized");
            }

            CLI.Debug("--Start initializing SkinsSwithcer...");
            // Gets the effects manager from the static Accessor rather than from the accessor
            // instance passed in.
            SkinsSwitcher = new SkinsSwitcher(accessor.ModelData, Accessor.EffectsManager);
            CLI.Debug("--SkinsSwithcer initialized");
            Profiler.Stop("UI 3D components");

            Profiler.Start("SceneOptimization");
            // Every active collider found in the loaded scenes at this moment is made a trigger,
            // so it reports overlaps instead of blocking movement. FindObjectsOfType skips
            // inactive objects and anything loaded later.
            Collider[] allColliders = UnityEngine.Object.FindObjectsOfType(typeof(Collider)) as Collider[];
            foreach (Collider clr in allColliders)
            {
                clr.isTrigger = true;
            }
            Profiler.Stop("SceneOptimization");
            
            CLI.Debug("--InitializeUI OK");
        }

        /// <summary>
        /// Static, so it can be queried without an instance. It is true only after CreateDispatcher
        /// has run and the window manager has at least one window open.
        /// </summary>
        public static bool IsAnyWindowOpened
        {
            get
            {
                if (_windowManager == null)
                    return false;
                return _windowManager.HasOpenWindows;
            }
        }

        internal BuildedConstructionsController BuildedConstructionsUIController { get; private set; }
        internal SkinsSwitcher SkinsSwitcher { get; private set; }
        internal MapUIController MapUIController { get; private set; }
        internal BuildingProcessManager BuildingProcessManager { get; private set; }

        /// <summary>
        /// Works in three stages: data bundles from dbRoot, aiLogic and config; converters and
        /// mappers built from those bundles; then controllers, each given the dispatcher, a
        /// matching Influence2Logic influence and the mappers it needs. Mappers must exist before
        /// the controllers that take them.
        /// </summary>
        private void InitializeViewControllers(IComponentsAccessor accessors, IGameScreenDispatcher dispatcher, MatchmakingSettings matchmakingSettings,
            IIgnoreListStorage ignoreListStorage, IQuestsHandler questsHandler, SocialRoot dbRoot, AILogicParameters aiLogic)
        {
            Profiler.Start("HeroesData");
            // Gathers hero-related database tables into one object, shared by the hero converter
            // and, through HeroesDb and LevelToExp, by several later converters.
            var heroesData = new HeroesData()
            {
                ClassInfoTable = dbRoot.HeroClassesTable,
                HeroesDb = dbRoot.Heroes,
                LevelToExp = dbRoot.LevelToExperienceTable,
                DerivativeStatsContainer = dbRoot.AIGameLogic.derivativeStats,
                CharStatTooltips = dbRoot.DBUIData.charStatTooltips,
                StatsBudget = dbRoot.StatsBudgetContainer,
                ForceParams = dbRoot.AIGameLogic.forceParameters,
                ForceColors = dbRoot.DBUIData.forceColors,
                ResetStatsPriceCoef = dbRoot.ResetStatsPriceCoef
            };
            Profiler.Stop("HeroesData");

            Profiler.Start("TalentsData");
            // Mixes three sources: database tables, the AI logic's talent stat budget, and config
            // prices for unbinding blue, violet and orange talents.
            var talentsData = new TalentsData()
            {
                Talents = dbRoot.Talents,
                TalentsSellPrice = dbRoot.TalentsSellPrice,
                TalentsUnsoulboundPrice = dbRoot.GoldTalentsUnsoulboundPrice,
                TalentLevelToPointsAndRarity = dbRoot.TalentLevelToPointsAndRarity,
                TalentConsumptionPointsToRarity = dbRoot.TalentConsumptionPointsToRarity,
                TalentMergePriceToLevelAndRarity = dbRoot.TalentMergePriceToLevelAndRarity,
                TalentBaseStatBudget = aiLogic.talentBaseStatBudget,
                BlueTalentUnsoulboundCost = accessors.ConfigData.COST_UNSOULBOUND_TALENT_BLUE,
                VioletTalentUnsoulboundCost = accessors.ConfigData.COST_UNSOULBOUND_TALENT_VIOLET,
                OrangeTalentUnsoulboundCost = accessors.ConfigData.COST_UNSOULBOUND_TALENT_ORANGE,
                TalentsKitList = dbRoot.AIGameLogic.talentKits,
                TalentsPackList = dbRoot.AIGameLogic.talentPacks,
                ForceParams = dbRoot.AIGameLogic.forceParameters
            };
            Profiler.Stop("TalentsData");

            Profiler.Start("Converters");
            var heroesDataProvider = new HeroesDataProvider(accessors.ModelData, dbRoot.Constructions, dbRoot.StatsBudgetContainer);
            // Takes the player's gender and fraction, so the hero views it fills depend on the
            // current user. Its HeroRanks is published to the heroes view model here and later
            // handed to PlayerConverter, so both read the same object.
            var heroesCoverter = new HeroesConverter(heroesData, talentsData, heroesDataProvider, dbRoot.StatpointsToLevelTable.StatPoints, dbRoot.AIGameLogic.heroRanks.ranks, accessors.UserInfo.Gender, accessors.ConfigData, accessors.ModelData, accessors.UserInfo.Fraction, accessors.ConfigData.MonetizationDisablers);
            dispatcher.ViewModels.Heroes.HeroRanks = heroesCoverter.HeroRanks;
            // An ObjectMapper pairs a factory with a fill method. Both hero factories ignore their
            // source and return an empty view hero, so all data comes from the fill method. One
            // maps database heroes, the other maps the player's hero instances.
            var staticHeroMapper = new ObjectMapper<Hero, ViewModel.Entities.Hero>(
                db => new ViewModel.Entities.Hero(),
                heroesCoverter.FillStaticHero);
            var instanceHeroMapper = new ObjectMapper<ModelData.Hero, ViewModel.Entities.Hero>
                (md => new ViewModel.Entities.Hero(),
                    heroesCoverter.FillInstanceHero);

            var talentsConverter = new TalentsConverter(talentsData, heroesData.HeroesDb.heroes, instanceHeroMapper,
                staticHeroMapper);
            // Assigned after construction because the two converters depend on each other. The
            // talents converter needs the hero mappers, which wrap methods of heroesCoverter, so
            // heroesCoverter cannot receive the talents converter in its constructor.
            heroesCoverter.TalentsConverter = talentsConverter;

            var buildingPlansConverter = new BuildingPlansConverter(dbRoot.AIGameLogic.forceParameters, dbRoot.HeroClassesTable, dbRoot.StatsBudgetContainer, accessors.ModelData, accessors.ConfigData);
			var questCoverter = new QuestConverter(dbRoot.Quests, talentsConverter, heroesCoverter, buildingPlansConverter, accessors.UserInfo.Gender, accessors.UserInfo.Fraction, dbRoot.RandomHeroIcon);
            
            // View talents created by this mapper are keyed by the model talent's PersistentId,
            // and then filled by the talents converter.
            var talentMapper      = new ObjectMapper<ModelData.Talent, ViewModel.Entities.Talent>(md => new ViewModel.Entities.Talent(md.PersistentId),                     talentsConverter.FillViewTalent);
            // A single constant shared by BuildingsConverter and HeroesController, so both use the
            // same value of 40.
            const int EXP_BUFF    = 40;

            var buildingsConverter  = new BuildingsConverter(dbRoot.Constructions, heroesData.HeroesDb.heroes, 
                accessors.FriendsData, accessors.ModelData, accessors.UserInfo.Fraction, accessors.ConfigData.TIME_TO_STAY_PASSIVE,
                accessors.ConfigData.PREMIUM_ACCOUNT_BONUS, 
                accessors.ConfigData.PREMIUM_ACCOUNT_TAVERN_BONUS, 
                accessors.ConfigData.ProductionDiscount, 
                dbRoot.GoldPriceCycleTable,
                talentMapper, EXP_BUFF, dbRoot.LevelToFameTable, 
                dbRoot.FirstBuyHeroExpBonus, dbRoot.HeroClassesTable, 
                dbRoot.StatsBudgetContainer, dbRoot.DBUIData.charStatTooltips, 
                dbRoot.AIGameLogic.forceParameters, 
                dbRoot.BathPriceToHeroLevel, 
                instanceHeroMapper, talentsConverter, accessors.ConfigData.MonetizationDisablers.disabledBuildings );

            var playerCoverter      = new PlayerConverter(accessors.ModelData, 
                                                          dbRoot.Heroes, 
                                                          dbRoot.LevelToFameTable, 
                                                          heroesData.ForceColors.forceColors,
                                                          heroesData.LevelToExp,
                                                          accessors.ConfigData.TIME_TO_STAY_PASSIVE,
                                                          heroesCoverter.HeroRanks);

            Profiler.Stop("Converters");
                

            Profiler.Start("MainController");
            var mainController = new MainController(accessors, dispatcher, accessors.Influence2Logic.CameraInfluence);
            Profiler.Stop("MainController");

            Profiler.Start("StylesController");
            StylesController stylesController = new StylesController(accessors, dispatcher, dbRoot.UIRoot);
            CLI.Debug("ViewControllersInitializ:StylesController:OK");
            Profiler.Stop("StylesController");

            Profiler.Start("BuildingPlansController");
            // The argument is the index of the last map grade. For example, five grades give 4.
            new BuildingPlansController(accessors, dispatcher, accessors.Influence2Logic.BuildingPlansInfluence, dbRoot.Constructions, dbRoot.ConstructionTabDescs, dbRoot.Map.Grades.Count - 1, buildingPlansConverter);
            CLI.Debug("ViewControllersInitializer:BuildController:OK");
            Profiler.Stop("BuildingPlansController");

            Profiler.Start("LordController");
            CLI.Debug("ViewControllersInitializer:MainController:OK");
            LordController lordController = new LordController(
                accessors, 
                dispatcher,
                accessors.Influence2Logic.AccountInfluence,
                accessors.Influence2Logic.MatchmakingInfluence,
                dbRoot.LevelToFameTable, 
                dbRoot.LevelToResources,
                dbRoot.freeSkipsEventBuildings,
                dbRoot.DBUIData.reportTypes
                
                );
            CLI.Debug("ViewControllersInitializer:LordController:OK");
            Profiler.Stop("LordController");

            Profiler.Start("HeroesController");
            // The library mapper builds from model talents keyed by PersistentId. The static
            // library mapper builds from database talents keyed by their Id. Both share the same
            // fill method.
            var libraryMapper = new ObjectMapper<ModelData.Talent, ViewModel.Entities.Talent>(md => new ViewModel.Entities.Talent(md.PersistentId), talentsConverter.FillViewTalent);
            var staticLibraryMapper =
                new ObjectMapper<Talent, ViewModel.Entities.Talent>(
                    db => new ViewModel.Entities.Talent(db.Id), talentsConverter.FillViewTalent);
            // The list of heroes to treat as invalid comes from config through GetList. The
            // controller gets both talent mappers and both hero mappers.
            new HeroesController(accessors.ModelData.Heroes, accessors.ModelData.ActiveEventSkins, accessors.UserInfo.Fraction, dispatcher, accessors.Influence2Logic.HeroesInfluence, heroesData.HeroesDb.heroes, EXP_BUFF, accessors.ConfigData.INVALID_HEROES.GetList(), libraryMapper, staticLibraryMapper, instanceHeroMapper, staticHeroMapper,  heroesDataProvider, dbRoot.Talents);
            CLI.Debug("ViewControllersInitializer:HeroesController:OK");
            Profiler.Stop("HeroesController");
            
            Profiler.Start("MatchMakingController");
            // The maps converter reads the heroes view model, which already had HeroRanks assigned
            // above, and the NEWBIE_WINS config value that MapsController also receives.
            var mapsConverter = new MapsConverter( staticHeroMapper, dispatcher.ViewModels.Heroes, accessors.ModelData.LordInfo, accessors.ConfigData.NEWBIE_WINS);
            var mapMapper = new ObjectMapper<AdvMapDescription, ViewModel.Entities.Map>(
                db => new ViewModel.Entities.Map(), mapsConverter.FillMap);
            // MapsController, MatchMakingController and PartyControllerAggregator share one map
            // mapper, so maps reach all three views with the same filling.
            new MapsController(accessors.ModelData, dispatcher.ViewModels.Maps, 
                mapMapper, dbRoot.AviableMaps.maps, dbRoot.GroupMaps, Config.PvpMap, accessors.ConfigData.NEWBIE_WINS);
           new MatchMakingController(accessors, dispatcher, accessors.Influence2Logic.MatchmakingInfluence,
              matchmakingSettings, mapMapper, instanceHeroMapper, dbRoot.AviableMaps.maps);
            CLI.Debug("ViewControllersInitializer:MatchMakingController:OK");
            Profiler.Stop("MatchMakingController");
            
            Profiler.Start("LibraryController");
            var instanceLibraryMapper =
                new ObjectMapper<ModelData.Talent, ViewModel.Entities.Talent>(
                    md => new ViewModel.Entities.Talent(md.PersistentId), talentsConverter.FillViewTalent);
            // The calculator is registered on the dispatcher before LibraryController is built, so
            // it is in place by the time the library controller exists.
            ITalentUpgradeCalculator upgradeCalculator = new TalentUpgradeCalculator(talentsData,instanceLibraryMapper,libraryMapper);
            dispatcher.SetTalentsUpgradeCalculator(upgradeCalculator);
            var libraryDataProvider = new LibraryDataProvider(accessors.ModelData);
            new LibraryController(libraryDataProvider, dispatcher, 
                                  accessors.Influence2Logic.TalentsInfluence, 
                                  accessors.Influence2Logic.PartyInfluence,
                                  instanceLibraryMapper, 
                                  instanceHeroMapper,
                                  libraryMapper,
                                  talentMapper,
                                  accessors.ConfigData);
            CLI.Debug("ViewControllersInitializer:LibraryController:OK");
            Profiler.Stop("LibraryController");
            
            
            Profiler.Start("ErrorMessageController");
            new ErrorMessageController(accessors, dispatcher);
            CLI.Debug("ViewControllersInitializer:ErrorMessageController:OK");
            Profiler.Stop("ErrorMessageController");
            
            Profiler.Start("ConnectionController");
            new ConnectionController(accessors, dispatcher);
            CLI.Debug("ViewControllersInitializer:ConnectionController:OK");
            Profiler.Stop("ConnectionController");

            Profiler.Start("FriendsController");  
            var friendsDataProvider = new FriendsDataProvider(accessors.ModelData, accessors.FriendsData);

            // Pending invites are filled by a static method on SimpleFriendConverter rather than
            // by a converter instance.
            var pendingInviteMapper  = new ObjectMapper<SimpleFriend, ViewModel.Entities.Friends.PendingInvite>(f => new ViewModel.Entities.Friends.PendingInvite(), SimpleFriendConverter.FillInvite);
            // This friend mapper is reused by BuildingsController and GuildController. The party
            // controller gets its own mapper with the same setup.
            var friendMapper         = new ObjectMapper<ModelData.Friend, ViewModel.Entities.Friend>(f => new ViewModel.Entities.Friend(), playerCoverter.FillPlayer);
            new FriendsController(friendsDataProvider, dispatcher, accessors.Influence2Logic.FriendsInfluence, friendMapper, pendingInviteMapper, ignoreListStorage);
       
            CLI.Debug("ViewControllersInitializer:FriendsController:OK");
            Profiler.Stop("FriendsController");
            
            Profiler.Start("BuildingsController");
            // New building entities come from CreateEmptyBuilding using the construction's
            // PersistentId, and are then filled by FillBuilding on the same converter.
            Func<ModelData.Construction, ViewModel.Entities.Buildings.Building> creationFunc = (c) => buildingsConverter.CreateEmptyBuilding(c.PersistentId);
            Action<ViewModel.Entities.Buildings.Building, ModelData.Construction> fillAction = (entity, mdEntity) => buildingsConverter.FillBuilding(entity, mdEntity);
            var buildingsMapper = new ObjectMapper<ModelData.Construction, ViewModel.Entities.Buildings.Building>(creationFunc, fillAction);
            var buildingsProvider = new BuildingsDataProvider(accessors.ModelData, accessors.FriendsData); 
            // Gets the scene events in addition to its influence, and receives the instance hero
            // mapper and friend mapper to fill related heroes and friends.
            new BuildingsController(dispatcher, buildingsProvider, accessors.Influence2Logic.BuildingsInfluence, accessors.SceneEvents, buildingsMapper, instanceHeroMapper, friendMapper);
            CLI.Debug("ViewControllersInitializer:BuildingsController:OK");
            Profiler.Stop("BuildingsController");

            Profiler.Start("PartyController");
			var friendMapperForParty = new ObjectMapper<ModelData.Friend, ViewModel.Entities.Friend>(f => new ViewModel.Entities.Friend(), playerCoverter.FillPlayer);
            new PartyControllerAggregator(accessors, dispatcher, accessors.Influence2Logic.PartyInfluence, accessors.Influence2Logic.MatchmakingInfluence,
                playerCoverter, instanceHeroMapper, friendMapperForParty, dbRoot.AviableMaps.maps, mapMapper);
            CLI.Debug("ViewControllersInitializer:PartyController:OK");
            Profiler.Stop("PartyController");

            CLI.Debug("ViewControllersInitializ:BadWordsFilter:OK");

            Profiler.Start("ChatController");
            // The chat hotkey handler reads input through the static Accessor.CInput. Channel
            // descriptions and the admin message color come from the database UI data.
            new ChatController(accessors, dispatcher, 
				new ChatChannelHotkeysHandler(Accessor.CInput),
				new ChatOptionsImpl(),
				dbRoot.DBUIData.chatChannelDescriptions, dbRoot.DBUIData.adminMessageColor
				);
            CLI.Debug("ViewControllersInitializ:ChatController:OK");
            Profiler.Stop("ChatController");

            Profiler.Start("IgnoreListController");
            new IgnoreListController(ignoreListStorage, dispatcher, accessors.Influence2Logic.IgnoreListInfluence);
            CLI.Debug("ViewControllersInitializ:IgnoreListController:OK");
            Profiler.Stop("IgnoreListController");
            
            Profiler.Start("QuestController");
            // One quest mapper is shared by the quest controller and the quest actions controller,
            // so both fill quests through the same QuestConverter.
            var questMapper = new ObjectMapper<ModelData.Quest, ViewModel.Entities.Quests.Quest>(mdQuest => new ViewModel.Entities.Quests.Quest(), questCoverter.FillQuest);
            new QuestController(questsHandler, dispatcher,  questMapper);
            new QuestActionsController(questsHandler, dispatcher, questMapper);    
            Profiler.Stop("QuestController");
            
            Profiler.Start("PremiumController");
            new PremiumController(dispatcher.ViewModels.Lord.PremiumInfo, accessors.ModelData, accessors.ConfigData, dispatcher, accessors.Influence2Logic.AccountInfluence);
            Profiler.Stop("PremiumController");
            
             Profiler.Start("BindsController");
            // Bind settings are handled through the input and session config folders supplied by
            // EnvironmentUtils.
            var bindsHandler = new BindsHandler(EnvironmentUtils.InputConfigFolder, EnvironmentUtils.SessionConfigFolder);
            var bindsConverter = new BindsConverter(dbRoot.DBUIData.binds);
            var bindMapper = new ObjectMapper<BindDescription, ViewModel.Entities.Bind>(descrBind => new ViewModel.Entities.Bind(), bindsConverter.FillBind);
            new BindsController(dispatcher, bindsHandler, bindMapper);
            Profiler.Stop("BindsController");

            // The marketing events, guild and honor steps have no Profiler section, so their time
            // does not appear separately in the profile.
            var marketingEventsProvider = new MarketingEventsDataProvider(accessors.ModelData.MarketingEventsInfo.ViewedEvents);
            new MarketingEventsController(marketingEventsProvider, dispatcher, dbRoot.MarketingEvents, accessors.Influence2Logic.AccountInfluence, accessors.ConfigData, accessors.ModelData, accessors.UserInfo.Fraction, accessors.SteamBilling, accessors.SteamDLC, accessors.GarrezaBilling,
				accessors.UserInfo.OriginalSnId);

            var guildConverter = new GuildConverter(accessors.Guild, heroesData.HeroesDb, accessors.ModelData);
            // All three guild mappers start from an empty view entity and are filled by the same
            // guildConverter.
            var invite         = new ObjectMapper<ModelData.GuildInvite,  ViewModel.Entities.Guild.GuildInvite>  (i => new ViewModel.Entities.Guild.GuildInvite(),    guildConverter.FillInvite);
            var member         = new ObjectMapper<ModelData.GuildMember,  ViewModel.Entities.Guild.GuildMember>  (i => new ViewModel.Entities.Guild.GuildMember(),    guildConverter.FillGuildMember);
            var investment     = new ObjectMapper<ModelData.GuildInvestEvent, ViewModel.Entities.Guild.GuildInvestment>(i => new ViewModel.Entities.Guild.GuildInvestment(), guildConverter.FillGuildInvestment);
            var guildProvider = new GuildDataProvider(accessors.ModelData, accessors.Guild, accessors.FriendsData);
            new GuildController(dispatcher, accessors.ConfigData, dbRoot.GuildLevels, member, invite, investment, friendMapper, accessors.Influence2Logic.GuildInfluence, guildProvider, ignoreListStorage, talentMapper);
            new HonorController(accessors.ModelData, dispatcher.ViewModels.Honor, accessors.ConfigData, dbRoot.HonorLevelTable, talentsConverter);
            
            // Builds a lookup from substitute id to caption text.
            Profiler.Start("Substitutes and NameMaps");
            var substitutions = new Dictionary<string, string>();
            foreach (var subst in dbRoot.UIRoot.substitutes)
            {
                // When an id appears more than once, the first caption is kept and later ones are
                // skipped. Calling Dictionary.Add with a duplicate key would throw. For example,
                // two entries with the same id and captions A then B leave A.
                if (!substitutions.ContainsKey(subst.id))
                    substitutions.Add(subst.id, subst.captionText);
            }
            // Hands the map to the static NameMapText, so the substitutions apply wherever that
            // utility is used.
            ViewModel.Utils.NameMapText.LoadSubstitutions(substitutions);
            Profiler.Stop("Substitutes and NameMaps");

            CLI.Debug("ViewControllersInitializ:EndUI initialization");
        }

        /// <summary>
        /// Must run before IsAnyWindowOpened can report true. Each call pushes another swf,
        /// replaces the stored window manager and adds a new handler to the new screen's manager.
        /// </summary>
        public static IGameScreenDispatcher CreateDispatcher()
        {
            Flash.UniFlashPlayer.Init();
            // Loads the main Flash UI after the player is initialized. The returned screen
            // supplies the window manager used below.
            var gameScreen = Flash.UniFlashPlayer.PushSwf<GameScreen>("FlashUI/main");
            _windowManager = gameScreen.WindowManager;
            // The closed window argument is ignored. HasOpenWindows is read when the event fires,
            // after the window has closed.
            gameScreen.WindowManager.WindowClosed += (wnd) => 
                OnWindowClosed(gameScreen.WindowManager.HasOpenWindows);
            // The screen starts hidden. This method does not make it visible.
            gameScreen.Visible = false;
            return new GameScreenDispatcher(gameScreen);
        }

        /// <summary>
        /// Raises OnLastWindowClosed only on the transition to no open windows. For example, with
        /// two windows open, closing one passes true and nothing fires. Closing the second passes
        /// false and the action is invoked if set.
        /// </summary>
        private static void OnWindowClosed(bool hasOpenWindows)
        {
            if (!hasOpenWindows && OnLastWindowClosed != null)
                OnLastWindowClosed();
        }
    }
}

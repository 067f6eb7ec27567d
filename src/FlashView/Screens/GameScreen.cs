/*
 * Builds the castle screen: one ViewModels instance feeds every widget and window, which the
 * constructor creates and the Bind attributes tie to the movie's named children. Init runs after
 * binding and makes the main panel controller, the window manager and the overtip manager, then
 * wires keys, drag and drop, and events; methods that use these need Init to have run. The public
 * methods turn requests into dispatched window and dialog events or pass them to a widget. One
 * frame after a window opens or closes, the single library control moves into the topmost open
 * window that can hold it.
 */
using System;
using System.Collections.Generic;
using Flash;
using Flash.Controls;
using FlashView.Controls;
using FlashView.Controls.NewHeroManageControls;
using FlashView.Events;
using FlashView.Overtips;
using FlashView.Utils;
using FlashView.Widgets;
using FlashView.WindowManager;
using FlashView.Windows;
using FlashView.Windows.DialogStates;
using Lobby.Configs;
using UI.FlashView.Windows;
using UILocalization;
using ViewModel;
using ViewModel.Entities;
using ViewModel.Entities.BuildingPlans;
using ViewModel.Entities.Buildings;
using ViewModel.Models;
using Event = Flash.Event;
using Building = ViewModel.Entities.Buildings.Building;

namespace FlashView.Screens
{
    /// <summary>
    /// The castle's main movie: holds the view models, binds the widgets and windows made on them,
    /// and forwards what the logic asks of the screen to the widget or window that does it.
    /// </summary>
    [Root]
    internal class GameScreen : MovieClip, IForceEventDispathcer, IQuestActionHandler
    {
        /// <summary>
        /// One set of view models, shared by every widget and window below, so they all see the
        /// same lord, buildings, heroes and guild.
        /// </summary>
        private readonly ViewModels _viewModels = new ViewModels();
        /// <summary>
        /// One cursor manager, shared by the containers widget and the hero, guild, bath,
        /// production and tavern windows.
        /// </summary>
        private readonly CursorManager _cursorManager = new CursorManager();

        #region binding

        /// <summary>
        /// Widgets that need no arguments are made in their field initializers. The others take
        /// view models, and C# lets no field initializer read another instance field, so those are
        /// made in the constructor.
        /// </summary>
        [Bind("opaque_mc")] private readonly NonClickableWidget _opaqueLayer = new NonClickableWidget();
        [Bind("mainWidget_mc")] private readonly MainWidget _mainWidget;
        [Bind("resources_mc")] private readonly ResourcesWidget _resourcesWidget;
        [Bind("containers_mc")] private readonly ContainersWidget _containersWidget;
        [Bind("matchMaking_mc")] private readonly MatchMakingWidget _matchMakingWidget;
        [Bind("quests_mc")] private readonly QuestButtonsWidget _questButtonsWidget;
        [Bind("errors_mc")] private readonly ErrorNotificationWidget _errorNotificationWidget;
        [Bind("overtips_mc")] private readonly MovieClip _overtipsLayer = new MovieClip();
        [Bind("overtipTemplates_mc")] private readonly OvertipTemplates _overtipTemplates = new OvertipTemplates();
        [Bind("contextMenu_mc")] private readonly ContextMenu _contextMenu = new ContextMenu();
        [Bind("tooltip_mc")] private readonly TooltipWidget _tooltip = new TooltipWidget();

        [Bind("dialog_mc")] private readonly DialogWindow _dialogWindow = new DialogWindow();
        [Bind("inputDialog_mc")] private readonly InputDialogWindow _inputDialogWindow;
        [Bind("escMenu_mc")] private readonly EscMenuWindow _escMenuWindow;
        [Bind("options_mc")] private readonly OptionsWindow _optionsWindow;
        [Bind("account_mc")] private readonly AccountWindow _accountWindow;
        [Bind("marketingEvent_mc")] private readonly MarketingEventWindow _marketingEventWindow;
        [Bind("report_mc")] private readonly ReportWindow _reportWindow;
        [Bind("inviteFriend_mc")] private readonly InviteFriendWindow _inviteFriendWindow = new InviteFriendWindow();
        /// <summary>
        /// Made here so it already exists when the constructor passes it to the match-making
        /// widget, since field initializers run before the constructor body.
        /// </summary>
        [Bind("matchMakingAccept_mc")] private readonly MatchMakingAcceptDialog _matchMakingAcceptDialog = new MatchMakingAcceptDialog();
        [Bind("startGame_mc")] private readonly StartGameWindow _startGameWindow;
        [Bind("heroManage_mc")] private readonly NewHeroManageWindow _heroManageWindow;
        [Bind("talentUpgrade_mc")] private readonly TalentUpgradeWindow _talentUpgradeWindow;
        [Bind("levelUp_mc")] private readonly LevelUpWindow _levelUpWindow;
        [Bind("threeButtons_mc")] private readonly ThreeButtonsMessageBox _threeButtonsMessageBox;
        [Bind("alchemy_mc")] private readonly AlchemyWindow _alchemyWindow = new AlchemyWindow();
        [Bind("construction_mc")] private readonly ConstructionWindow _constructionWindow;
        [Bind("quest_mc")] private readonly QuestWindow _questWindow;
        [Bind("guild_mc")] private readonly GuildManageWindow _guildWindow;
        [Bind("guildName_mc")] private readonly GuildNameMessageBox _guildNameMessageBox;
        [Bind("bath_mc")] private readonly BathWindow _bathWindow;
        [Bind("dwelling_mc")] private readonly DwellingWindow _dwellingWindow;
        [Bind("library_mc")] private readonly LibraryBuildingWindow _libraryWindow;
        [Bind("firstBuy_mc")] private readonly FirstBuyWindow _firstBuyWindow;
        [Bind("heroesBuff_mc")] private readonly HeroesBuffWindow _heroesBuffWindow;
        [Bind("pineTree_mc")] private readonly PineTreeWindow _pineTreeWindow;
        [Bind("production_mc")] private readonly ProductionWindow _productionWindow;
        [Bind("tavern_mc")] private readonly TavernWindow _tavernWindow;
        [Bind("transmutation_mc")] private readonly TransmutationWindow _transmutationWindow;
        [Bind("warehouse_mc")] private readonly WarehouseWindow _warehouseWindow;
        [Bind("debugMatchmaking_mc")] private readonly DebugMatchmakingWindow _debugMatchmakingWindow;
        /// <summary>
        /// The constructor also sets this as the drag and drop controller's visual object.
        /// </summary>
        [Bind("drag_mc")] private readonly DragNDrop.FlashDragObject _dragObject = new DragNDrop.FlashDragObject();
        /// <summary>
        /// One library control for the whole screen. Init removes it from the screen, and
        /// MoveLibrary hands it to the top window that holds the library.
        /// </summary>
        [Bind("libraryControl_mc")] private readonly Controls.Library.LibraryControl _libraryControl;

        #endregion binding

        /// <summary>
        /// Built with the screen itself in the constructor and never replaced.
        /// </summary>
        private readonly ScriptPlayer _scriptPlayer;
        /// <summary>
        /// This field and the two below stay null until Init. WindowManager returns null before
        /// then, and calls that reach these fields need Init to have run.
        /// </summary>
        private GameWindowManager _windowManager;
        private MainPanelController _mainPanelController;
        private OvertipManager _overtipManager;

        /// <summary>
        /// The open windows that show the library, the last one holding it.
        /// </summary>
        private readonly List<ILibraryContainer> _libraryHolders = new List<ILibraryContainer>();
        /// <summary>
        /// The container that holds the library control now; null while none does.
        /// </summary>
        private ILibraryContainer _libraryHolder;
        /// <summary>
        /// Set when a window opens or closes and cleared by MoveLibrary on the next frame.
        /// </summary>
        private bool _libraryMoved;

        /// <summary>
        /// Raised with the condition a window of the screen meets when it opens.
        /// </summary>
        public event Action<OpenWindowConditionType> NamedWindowOpened;

        public GameScreen()
        {
            // Locals shorten the long argument lists below.
            LordViewModel lord = _viewModels.Lord;
            EventsViewModel events = _viewModels.Events;
            BuildingsViewModel buildings = _viewModels.Buildings;

            _scriptPlayer = new ScriptPlayer(this);

            _mainWidget = new MainWidget(lord);
            // Built before the match-making widget, which takes it as its last argument.
            _resourcesWidget = new ResourcesWidget(lord, events.PremiumAccEvent, events, _viewModels.Honor);
            _containersWidget = new ContainersWidget(_viewModels.Heroes, lord, _viewModels.BuildingPlans, buildings, _viewModels.Friends, _viewModels.IgnoredPlayers, _viewModels.Guild, _viewModels.AggregatedParty.Party, _cursorManager, events);
            // The start-game open handler gets this screen, the lord and the library view model.
            _matchMakingWidget = new MatchMakingWidget(_viewModels.MatchMaking, _matchMakingAcceptDialog, _viewModels.AggregatedParty.Party, lord, _viewModels.Friends, _viewModels.Guild, _viewModels.Maps, _viewModels.Heroes, _viewModels.IgnoredPlayers, new StartGameOpenHandler(this, lord, _viewModels.Library), _resourcesWidget);
            _questButtonsWidget = new QuestButtonsWidget(_viewModels.Quests);
            _errorNotificationWidget = new ErrorNotificationWidget(_viewModels.Library, events, lord);

            _inputDialogWindow = new InputDialogWindow(lord, _viewModels.Guild, events);
            _escMenuWindow = new EscMenuWindow(lord);
            _optionsWindow = new OptionsWindow(lord, _viewModels.MatchMaking, _viewModels.Binds);
            _accountWindow = new AccountWindow(lord, events);
            _marketingEventWindow = new MarketingEventWindow(lord, events, this);
            _reportWindow = new ReportWindow(lord);
            // The report window's system messages go to the chat's system channel through
            // AddSystemMessage, which reads the containers widget built above.
            _reportWindow.SystemMessage = AddSystemMessage;
            _startGameWindow = new StartGameWindow(_viewModels.Heroes, _viewModels.AggregatedParty, _viewModels.MatchMaking, lord, events, _viewModels.Friends, _viewModels.IgnoredPlayers);
            _heroManageWindow = new NewHeroManageWindow(_viewModels.Heroes, _viewModels.Library, lord, _cursorManager, events);
            _talentUpgradeWindow = new TalentUpgradeWindow(_viewModels.Library, lord);
            _levelUpWindow = new LevelUpWindow(lord, _viewModels.Heroes);
            _threeButtonsMessageBox = new ThreeButtonsMessageBox(lord, events);
            _constructionWindow = new ConstructionWindow(_viewModels.BuildingPlans, lord);
            _questWindow = new QuestWindow(_viewModels.Quests, lord, _scriptPlayer, events);
            _guildWindow = new GuildManageWindow(_viewModels.Guild, lord, _viewModels.IgnoredPlayers, _viewModels.Friends, buildings, _viewModels.AggregatedParty.Party, _viewModels.Library, events, _cursorManager);
            _guildNameMessageBox = new GuildNameMessageBox(lord, events);
            _bathWindow = new BathWindow(buildings, lord, _viewModels.Heroes, events, _cursorManager);
            _dwellingWindow = new DwellingWindow(buildings, lord);
            _libraryWindow = new LibraryBuildingWindow(buildings, lord);
            _firstBuyWindow = new FirstBuyWindow(buildings, lord);
            _heroesBuffWindow = new HeroesBuffWindow(buildings, lord, _viewModels.MatchMaking);
            _pineTreeWindow = new PineTreeWindow(buildings, lord);
            _productionWindow = new ProductionWindow(buildings, lord, _viewModels.Friends, events, _cursorManager);
            _tavernWindow = new TavernWindow(buildings, lord, _viewModels.Heroes, events, _cursorManager);
            _transmutationWindow = new TransmutationWindow(buildings, lord, events);
            _warehouseWindow = new WarehouseWindow(buildings, lord);
            _debugMatchmakingWindow = new DebugMatchmakingWindow(_viewModels.MatchMaking);
            // A static setting: every drag the drag and drop controller shows is drawn with this
            // screen's drag object.
            DragNDrop.DnDController.VisualObject = _dragObject;
            _libraryControl = new Controls.Library.LibraryControl(_viewModels.Library);
        }

        public ViewModels ViewModels
        {
            get { return _viewModels; }
        }

        public GameWindowManager WindowManager
        {
            get { return _windowManager; }
        }

        public MainWidget MainWidget
        {
            get { return _mainWidget; }
        }

        public ContainersWidget ContainersWidget
        {
            get { return _containersWidget; }
        }

        public MatchMakingWidget MatchMakingWidget
        {
            get { return _matchMakingWidget; }
        }

        public InputDialogWindow InputDialogWindow
        {
            get { return _inputDialogWindow; }
        }

        public ScriptPlayer ScriptPlayer
        {
            get { return _scriptPlayer; }
        }

        /// <summary>
        /// True while a script plays with the screen faded out.
        /// </summary>
        public bool IsScriptPlaying { get; set; }

        /// <summary>
        /// Runs once every bound widget and window is built: the panel controller, the window
        /// manager over the screen's children, the tooltips and the overtips.
        /// </summary>
        protected override void Init()
        {
            // The base Init runs first; the controllers below take the bound widgets.
            base.Init();
            // Made before the window manager, which takes it as its last argument.
            _mainPanelController = new MainPanelController(this, _mainWidget, _containersWidget, _viewModels.Friends, _viewModels.Guild);
            _windowManager = new GameWindowManager(this, _opaqueLayer, _dialogWindow,
                new List<DisplayObject> { _mainWidget, _resourcesWidget, _containersWidget },
                new List<DisplayObject> { _tooltip },
                _mainWidget, _contextMenu, _mainPanelController);
            // Subscribed before anything can open, so every open and close reaches the library and
            // overtip bookkeeping below.
            _windowManager.WindowOpened += OnWindowOpened;
            _windowManager.WindowClosed += OnWindowClosed;
            // The library is shown only inside the window that holds it.
            RemoveChild(_libraryControl);
            // Opening and closing only set a flag, and the move happens here on the next frame. So
            // several opens and closes in one frame end in one move, to the window that is top at
            // the end.
            EnterFrame += MoveLibrary;
            // Made only for its own wiring; the screen keeps no reference to it.
            new ViewTooltipController(_tooltip, this, _viewModels);
            _overtipManager = new OvertipManager(_overtipsLayer, _viewModels.Lord, _viewModels.Buildings, _overtipTemplates, _viewModels.Guild);
            // Starts hidden.
            _contextMenu.Visible = false;
            // OnKey looks at every GetEvent and acts only on the close key.
            GetEvent += OnKey;
            _viewModels.Lord.LordLevelRewardsInfo.Changed += OnLordLevelRewardsChanged;
            // The map picked on the start panel is the one the start window plays.
            AddEventListener<PickMapEvent>(e => _startGameWindow.SetMap(e.Map, e.PlayWithBots));
            // With the lord's team shown the start window picks the hero he goes with instead of
            // starting, and the start panel keeps that hero (for his party, if he has one).
            _matchMakingWidget.TeamVisibilityChanged += () => _startGameWindow.IsHeroChoiseState = _matchMakingWidget.IsOurTeamVisible;
            AddEventListener<PickHeroForPartyEvent>(e => _matchMakingWidget.SelectedHero = e.Hero);
            // A hero picked in the heroes panel or the start window speaks.
            AddEventListener<Events.Skins.PlayAskEvent>(e => Unity.Components.SoundsManager.Sound.PlayVoice(e.AskSound, null));
            // A friend right-clicked while a building window takes friends goes to that building.
            AddEventListener<QuickDropFriendEvent>(e => e.DragObject.DropTo(new DragNDrop.FriendBuildingPanelDropContext(this, _viewModels.Buildings.ActiveBuilding)));
            // A drop that no target took (each ends the drag) reaches the stage.
            Stage.AddEventListener<DropEvent>(OnDropOutside);
        }

        /// <summary>
        /// A drag released over no drop target: the dragged object does what a drop outside does.
        /// </summary>
        private void OnDropOutside(DropEvent e)
        {
            // A DropEvent with no drag going on does nothing.
            if (!DragNDrop.DnDController.IsDragging)
                return;
            // The drop-outside context acts first, and only then does EndDrag end the drag.
            DragNDrop.DnDController.DragObject.DropTo(new DragNDrop.DropOutsideContext(this));
            DragNDrop.DnDController.EndDrag();
        }

        /// <summary>
        /// The rewards of a new lord level open the level-up window.
        /// </summary>
        private void OnLordLevelRewardsChanged(ViewModel.Entities.Quests.Reward reward)
        {
            // A null reward opens nothing.
            if (reward != null)
                ForceDispatchEvent(new WindowEvent<LevelUpWindow>(WindowActionType.Open));
        }

        public void ForceDispatchEvent<T>(T evt) where T : Event
        {
            // Dispatches from the screen itself; every dialog and window request below goes this
            // way.
            DispatchEvent(evt);
        }

        /// <summary>
        /// The close hot key goes to the window manager: it closes the top window, or opens the Esc
        /// menu when none is open.
        /// </summary>
        private void OnKey(object sender, Event e)
        {
            // Only a key-down of the close key set in HotKeysConfig counts, and only while no
            // script plays.
            if (e.UnityEvent.type == UnityEngine.EventType.KeyDown && e.UnityEvent.keyCode == HotKeysConfig.Close && !IsScriptPlaying)
            {
                _windowManager.EcsPressed();
            }
        }

        /// <summary>
        /// A window that shows the library takes it from the window below, once the window's
        /// opening (which picks the hero it shows) is over.
        /// </summary>
        private void OnWindowOpened(GameScreenWindow window)
        {
            // Any opened window tells the overtip manager that a window is open.
            _overtipManager.IsWindowOpened = true;
            ILibraryContainer container = window as ILibraryContainer;
            // A container already in the list is not added again. A closed window is removed, so
            // reopening it adds it anew as the top.
            if (container == null || _libraryHolders.Contains(container))
                return;
            _libraryHolders.Add(container);
            _libraryMoved = true;
        }

        /// <summary>
        /// A closed window gives the library back to the window below that shows it.
        /// </summary>
        private void OnWindowClosed(GameScreenWindow window)
        {
            // Stays true while other windows remain open.
            _overtipManager.IsWindowOpened = _windowManager.HasOpenWindows;
            ILibraryContainer container = window as ILibraryContainer;
            if (container == null || !_libraryHolders.Contains(container))
                return;
            _libraryHolders.Remove(container);
            // The closing window gives up the control at once. MoveLibrary then finds
            // _libraryHolder null and attaches the control to the new top, if there is one.
            if (_libraryHolder == container)
            {
                container.DetachLibraryControl();
                _libraryHolder = null;
            }
            _libraryMoved = true;
        }

        /// <summary>
        /// Runs every frame but acts only after an open or a close. Example: containers A and B
        /// open, so the holders are [A, B], and on the next frame the control leaves A for B. When
        /// B closes it is detached at once, leaving [A], and on the next frame A gets the control
        /// back.
        /// </summary>
        private void MoveLibrary(object sender, Event e)
        {
            if (!_libraryMoved)
                return;
            _libraryMoved = false;
            // The last holder added is the top. With no holders top is null, and the control stays
            // detached.
            ILibraryContainer top = _libraryHolders.Count > 0 ? _libraryHolders[_libraryHolders.Count - 1] : null;
            // The same holder as before: no detach and reattach.
            if (top == _libraryHolder)
                return;
            if (_libraryHolder != null)
                _libraryHolder.DetachLibraryControl();
            _libraryHolder = top;
            if (top != null)
                top.AttachLibraryControl(_libraryControl);
        }

        /// <summary>
        /// Shows the screen and lets a waiting quest open itself, or else the newest marketing
        /// event.
        /// </summary>
        public void StartScreen()
        {
            // Made visible before any window opens itself on it.
            Visible = true;
            if (!_questButtonsWidget.AllowAutoOpen(true))
            {
                _errorNotificationWidget.TryOpenNewEvent();
            }
        }

        public void ChangeQuestSubscriptionsMode(bool isOff)
        {
            // isOff true puts the quest buttons in silent mode, and false takes them out of it.
            _questButtonsWidget.SilentMode = isOff;
        }

        public void SetBeutifulCameraMode(bool isBeautiful)
        {
            _overtipManager.IsBeutifulCameraMode = isBeautiful;
        }

        public void SetTalentUpgradeCalculator(ITalentUpgradeCalculator talentUpgradeCalculator)
        {
            _talentUpgradeWindow.SetTalentUpgradeCalculator(talentUpgradeCalculator);
        }

        public void CloseAllWindows()
        {
            _windowManager.CloseAllWindows();
        }

        #region Dialogs

        /// <summary>
        /// A fatal error leaves only the way out of the program.
        /// </summary>
        public void ShowErrorMessage(string errorText, bool isFatalError)
        {
            // A fatal error gets an exit dialog at ALARM priority; any other error gets an OK
            // dialog at Important priority.
            DialogState state = isFatalError ? new ExitDialogState(errorText) : new OkDialogState(errorText);
            ForceDispatchEvent(new ShowDialogEvent(state, isFatalError ? WindowPriority.ALARM : WindowPriority.Important));
        }

        public void SetConnectionLost(bool isConnectionLost)
        {
            // The lord's flag is set before the error widget shows the state.
            _viewModels.Lord.IsConnectionLost = isConnectionLost;
            _errorNotificationWidget.SetConnectionLost(isConnectionLost);
        }

        public void AskHireHeroConfirmation(Action okAction, Hero hero)
        {
            // okAction runs only if the player answers yes.
            Ask(string.Format(TextResources.HireHeroConfirmation, hero.Name), okAction);
        }

        public void SellBuildingAttempt(Building building)
        {
            // The building is captured, and the sell event is dispatched only on yes.
            Ask(string.Format(TextResources.SellBuildingConfirmation, building.BuildingPlan.Name), () => ForceDispatchEvent(new SellBuildingEvent(building)));
        }

        public void MoveBuildingToPocketAttempt(Building building)
        {
            Ask(string.Format(TextResources.MoveBuildingToPocketConfirmation, building.BuildingPlan.Name), () => ForceDispatchEvent(new MoveBuildingToPocketEvent(building)));
        }

        public void SellFromPocketAttempt(BuildingPlan buildingPlan, Action sellAction)
        {
            // The caller's sellAction runs on yes; the question uses the same text as for a placed
            // building.
            Ask(string.Format(TextResources.SellBuildingConfirmation, buildingPlan.Name), sellAction);
        }

        /// <summary>
        /// A member of a guild leaves it to accept the invite, so he is asked first.
        /// </summary>
        public void TryAcceptGuildInvite(Action acceptAction)
        {
            if (_viewModels.Guild.Exist)
            {
                // The question names the guild the lord would leave.
                Ask(string.Format(TextResources.GuildWnd_QuitConfirmation, _viewModels.Guild.FullName), acceptAction);
            }
            else
            {
                // Not in a guild, so the invite is accepted without asking.
                acceptAction();
            }
        }

        public void ShowAccountChangedNotification()
        {
            // Shown as an OK dialog at Important priority.
            ForceDispatchEvent(new ShowDialogEvent(new OkDialogState(TextResources.AccountChangedNotification), WindowPriority.Important));
        }

        private void Ask(string question, Action yesAction)
        {
            // Every question is a yes/no dialog at Important priority, and only yes is given an
            // action here.
            ForceDispatchEvent(new ShowDialogEvent(new YesNoDialogState(question, yesAction), WindowPriority.Important));
        }

        #endregion

        #region Windows

        public void ShowReport(long userId, string userName)
        {
            // The window event carries the step that hands the user id and name to the report
            // window.
            ForceDispatchEvent(new WindowEvent<ReportWindow>(WindowActionType.Open, w => w.Prepare(userId, userName)));
        }

        public void ShowStartSession()
        {
            ForceDispatchEvent(new WindowEvent<StartGameWindow>(WindowActionType.Open));
        }

        public void ShowTalentWindow()
        {
            // Opens the hero window and switches it to its talents.
            ForceDispatchEvent(new WindowEvent<NewHeroManageWindow>(WindowActionType.Open, w => w.SwitchToTalents()));
        }

        public void ShowAlchemy()
        {
            ForceDispatchEvent(new WindowEvent<AlchemyWindow>(WindowActionType.Open));
        }

        public void ConstructionWindowClick()
        {
            // Uses Switch where the other window requests use Open.
            ForceDispatchEvent(new WindowEvent<ConstructionWindow>(WindowActionType.Switch));
        }

        /// <summary>
        /// Makes the building the active one and opens the window of its kind.
        /// </summary>
        public void SelectBuilding(Building building)
        {
            // Set even for kinds that have no window; the quick friend drop in Init uses the
            // active building as its target.
            _viewModels.Buildings.ActiveBuilding = building;
            WindowEvent windowEvent = BuildingWindowEvent(building);
            if (windowEvent != null)
            {
                ForceDispatchEvent(windowEvent);
            }
        }

        /// <summary>
        /// The tests run in order and the first match wins, so a building type derived from another
        /// listed type must be tested before that type. Any other kind gets null and opens no
        /// window.
        /// </summary>
        private static WindowEvent BuildingWindowEvent(Building building)
        {
            if (building is Bath) return new WindowEvent<BathWindow>(WindowActionType.Open);
            if (building is Dwelling) return new WindowEvent<DwellingWindow>(WindowActionType.Open);
            if (building is Library) return new WindowEvent<LibraryBuildingWindow>(WindowActionType.Open);
            if (building is FirstBuy) return new WindowEvent<FirstBuyWindow>(WindowActionType.Open);
            if (building is HeroesBuff) return new WindowEvent<HeroesBuffWindow>(WindowActionType.Open);
            if (building is PineTree) return new WindowEvent<PineTreeWindow>(WindowActionType.Open);
            if (building is Tavern) return new WindowEvent<TavernWindow>(WindowActionType.Open);
            if (building is Transmutation) return new WindowEvent<TransmutationWindow>(WindowActionType.Open);
            if (building is Warehouse) return new WindowEvent<WarehouseWindow>(WindowActionType.Open);
            if (building is ProductionBuilding) return new WindowEvent<ProductionWindow>(WindowActionType.Open);
            if (building is Guild) return new WindowEvent<GuildManageWindow>(WindowActionType.Open);
            return null;
        }

        #endregion

        #region Chat

        /// <summary>
        /// The party and system channels are shown in the start game window's chat as well.
        /// </summary>
        public void AddChatChannel(ChannelDescription channelDescription, ChannelUsageType usageType)
        {
            // Every channel goes to the containers widget's chat. The system channel and the party
            // channels also go to the start window, each through its own method.
            _containersWidget.AddChannel(channelDescription, usageType);
            if (usageType == ChannelUsageType.SystemMessages)
            {
                _startGameWindow.AddSystemChannel(channelDescription, usageType);
            }
            else if (usageType == ChannelUsageType.PartyMembers)
            {
                _startGameWindow.AddChatChannel(channelDescription, usageType);
            }
        }

        public void RemoveChannel(int channelId)
        {
            _containersWidget.RemoveChannel(channelId);
            // Removed from both chats, whatever kind of channel it is.
            _startGameWindow.RemoveChannel(channelId);
        }

        public void OpenChatChannel(int channelId)
        {
            // Needs Init, which makes the panel controller.
            _mainPanelController.OpenChatChannel(channelId);
        }

        public void SetDefaultChatChannel(int channelId)
        {
            _containersWidget.ChatControl.SetDefaultChatChannel(channelId);
        }

        public void AddChatMessage(int channelId, string playerId, string playerName, string message)
        {
            // Ordinary chat messages are not added to the party's list.
            AddMessage(channelId, playerId, playerName, message, false);
        }

        public void AddMyPrivateMessage(int channelId, string recieverId, string message)
        {
            // The player's own private message goes straight to the chat control: the panel
            // controller is not told, and the start window does not get it.
            _containersWidget.ChatControl.AddMyPrivateMessage(channelId, recieverId, message);
        }

        public void AddSystemMessage(string message)
        {
            // The id of the system channel comes from the chat control.
            AddMessage(_containersWidget.ChatControl.SystemChannel, string.Empty, string.Empty, message, false);
        }

        /// <summary>
        /// A system message that the party's list shows too.
        /// </summary>
        public void AddMessageToPartyChannel(string message)
        {
            AddMessage(_containersWidget.ChatControl.SystemChannel, string.Empty, string.Empty, message, true);
        }

        private void AddMessage(int channelId, string playerId, string playerName, string message, bool usePartyChat)
        {
            ChatControl chat = _containersWidget.ChatControl;
            // The panel controller is told of the message only when the chat control returns true.
            if (chat.AddMessage(channelId, playerId, playerName, message, usePartyChat))
            {
                _mainPanelController.OnChatMessageAdded();
            }
            // The start window gets party and system messages whatever the chat control returned.
            if (channelId == chat.PartyChannel || channelId == chat.SystemChannel)
            {
                _startGameWindow.AddChatMessage(channelId, playerId, playerName, message);
            }
        }

        #endregion
    }
}

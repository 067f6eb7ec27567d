/*
 * Connects the game screen UI with the rest of the client in both directions. The constructor
 * subscribes to many typed UI events on the wrapped GameScreen. In each handler it re-raises a
 * matching public C# event through EventHelper.Invoke, usually after unpacking the event's fields
 * into arguments; a few handlers first ask the screen for confirmation, check view-model state, or
 * set a player's party status. The public methods go the other way, forwarding commands into the
 * screen, its widgets, chat control, script player or input dialog. The only state is the
 * GameScreen reference and its ViewModels, and InitFontStyles also writes into FormatParser's
 * static style and image tables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Flash;
using FlashView.Events;
using FlashView.Events.Buildings;
using FlashView.Events.Guild;
using FlashView.Events.PlayersIvents;
using FlashView.Screens;
using ChannelDescription = ViewModel.Entities.ChannelDescription;
using ChannelUsageType = ViewModel.Entities.ChannelUsageType;

namespace FlashView.Dispatchers
{
    using Flash.Utils;

    using CydeRa;

    using UILocalization;

    using FlashView.Events.UIEvents;
    using FlashView.Utils;
    using FlashView.Utils.FormatParser;

    using ViewModel;
    using ViewModel.Entities;
    using ViewModel.Entities.BuildingPlans;
    using ViewModel.Entities.Buildings;
    using ViewModel.Entities.Friends;
    using ViewModel.Entities.MarketingEvents;
    using ViewModel.Entities.Quests;

    using TextStyle = Flash.Style;

    /// <summary>
    /// Acts as a two-way adapter. Its events are the outgoing side, raised when the player acts in
    /// the UI, and its public methods are the incoming side, which drive the screen. It holds no
    /// state besides the screen it wraps.
    /// </summary>
    internal class GameScreenDispatcher : IGameScreenDispatcher, IErrorHandler
    {
        /// <summary>
        /// The single screen that every listener is attached to and that every incoming command is
        /// delegated to; it is fixed at construction.
        /// </summary>
        private readonly GameScreen _gameScreen;

        /// <summary>
        /// All UI subscriptions are made here and in the Subscribe/Setup helpers it calls, so
        /// events fire from the moment the dispatcher exists. The helpers only register listeners,
        /// so the order of the calls does not change which events are covered.
        /// </summary>
        public GameScreenDispatcher(GameScreen gameScreen)
        {
            _gameScreen = gameScreen;

            // Named window openings on the screen are passed straight on as WindowOpened, with the
            // screen's value used as the condition type.
            _gameScreen.NamedWindowOpened += name => EventHelper.Invoke(WindowOpened, name);

            SetupMatchmaking();

            //  Engine related events.
            _gameScreen.AddEventListener<ZoomInEvent>(OnZoomIn);
            _gameScreen.AddEventListener<ZoomOutEvent>(OnZoomOut);
            _gameScreen.AddEventListener<FullScreenEvent>(OnFullScreen);

            //  Talents.
            _gameScreen.AddEventListener<DropTalentSet2TalentSetEvent>(OnDropTalentSet2TalentSet);
            _gameScreen.AddEventListener<DropTalentSet2LibraryEvent>(OnDropTalentSet2Library);
            _gameScreen.AddEventListener<DropLibrary2TalentSetEvent>(OnDropLibrary2TalentSet);
            _gameScreen.AddEventListener<UnsoulBoundEvent>(OnUnsoulBoundTalent);
            _gameScreen.AddEventListener<ActionBarIndexEvent>(OnActionBarIndex);

            _gameScreen.AddEventListener<BuildConstructionEvent>(OnBuildConstruction);
            _gameScreen.AddEventListener<BuildingModeEvent>(OnBuildingModeChange);
            _gameScreen.AddEventListener<SellFromPocketEvent>(OnSellFromPocket);

            //  Chat
            _gameScreen.AddEventListener<ChatInputEvent>(OnChatInput);
            _gameScreen.GetEvent += OnGameScreenEvent;
            _gameScreen.AddEventListener<ChatActivityChangedEvent>(OnChatActivityChanged);

            //  Heroes.
            _gameScreen.AddEventListener<ResetNewTalentsEvent>(OnResetNewTalentsEvent);

            _gameScreen.AddEventListener<DeleteTalentsEvents>(OnDeleteTalents);
            _gameScreen.AddEventListener<TalentUpgradeEvent>(OnUpgradeTalent);

            _gameScreen.AddEventListener<HireHeroEvent>(OnHireHero);
            _gameScreen.AddEventListener<BuyHeroGoldEvent>(OnBuyHeroGold);

            _gameScreen.AddEventListener<HeroStatButtonEvent>(OnHeroStatManageButtonClicked);
            // Short lambdas like this one forward a single event field without a named handler;
            // the same pattern is used throughout the helper subscription methods.
            _gameScreen.AddEventListener<ResetHeroStatsEvent>(evt => EventHelper.Invoke(ResetHeroStats, evt.Hero));

            _gameScreen.AddEventListener<HireHeroByMarketingEvent>(evt => EventHelper.Invoke(HireHeroMarketingEventRequest, evt.Hero));
            _gameScreen.AddEventListener<HireSpecialHeroByMarketingEvent>(evt => EventHelper.Invoke(HireSpecialHeroMarketinEventRequest, evt.Hero));

            _gameScreen.AddEventListener<BuyHeroSkinEvent>(evt => EventHelper.Invoke(BuyHeroSkin, evt.Skin));
            _gameScreen.AddEventListener<SelectHeroSkinEvent>(evt => EventHelper.Invoke(SelectHeroSkin, evt.Hero, evt.Skin));

            _gameScreen.AddEventListener<RecalcHeroStatsEvent>(evt => EventHelper.Invoke(CalcHeroStatsRequest, evt.Hero));
            // The map and the bots flag travel together, so subscribers get the player's party map
            // choice in one call.
            _gameScreen.AddEventListener<PickMapForPartyEvent>(evt => EventHelper.Invoke(PickMapForParty, evt.Map, evt.PlayWithBots));
            _gameScreen.AddEventListener<PartyKickEvent>(OnPartyKick);
            _gameScreen.AddEventListener<PartyJoinResponseEvent>(OnJoinResponse);
            _gameScreen.AddEventListener<PickHeroForPartyEvent>(OnPickHeroForParty);

            //  People
            _gameScreen.AddEventListener<AddFriendEvent>(OnAddFriendEvent);
            SetupFriends();

            _gameScreen.AddEventListener<AccountChangeEvent>(OnAccountChange);

            _gameScreen.AddEventListener<ManeuversAcceptedEvent>(evt => EventHelper.Invoke(ManeuversAccepted, evt.ManeuversAccept));

            _gameScreen.AddEventListener<IgnorePlayerByIrcIdEvent>(OnIgnorePlayer);
            _gameScreen.AddEventListener<RemoveIgnorEvent>(OnRemoveIgnore);

            // The event's Period is cast to int, so subscribers receive the numeric value of the
            // period rather than its enum type.
            _gameScreen.AddEventListener<BuyPremiumAccountEvent>(evt => EventHelper.Invoke(BuyPremiumAccount, (int)evt.Period));

            SubscribeForBuildings();
            SubscribeForQuests();

            _gameScreen.AddEventListener<PendingInviteAcceptEvent>(evt => EventHelper.Invoke(AcceptPendingInvite, evt.Invite));
            _gameScreen.AddEventListener<PendingInviteDeclineEvent>(evt => EventHelper.Invoke(DeclinePendingInvite, evt.Invite));
            _gameScreen.AddEventListener<IgnorePlayerByIdEvent>(evt => EventHelper.Invoke(IgnorePendingInvite, evt.Invite));

            // GetLevelUpRewards carries no arguments; the event object is only the trigger.
            _gameScreen.AddEventListener<GetLevelUpRewardsEvent>(evt => EventHelper.Invoke(GetLevelUpRewards));
            _gameScreen.AddEventListener<ReportPlayerEvent>(ReportPlayer);
            SubscribeForMarketingEvents();
            SubscribeForGuildEvents();
            SubscribeForTamburEvents();

            SubscribeForBindEvents();
        }

        public event Action GetLevelUpRewards;

        public event Action<Hero> TamburHeroSelected;

        public event Action<Hero> TamburHeroReady;

        public event Action<PendingInvite> AcceptPendingInvite;

        public event Action<PendingInvite> DeclinePendingInvite;

        public event Action<PendingInvite> IgnorePendingInvite;

        public event Action<int> BuyPremiumAccount;

        public event Action ZoomIn;

        public event Action ZoomOut;

        public event Action<bool> FullScreen;

        public event Action<Hero, StatType> OnAddOneStatPointEvent;

        public event Action<Hero> ResetHeroStats;

        /// <summary>
        /// Arguments are the hero, the target slot position in the talent set, and the talent that
        /// was dragged from the library.
        /// </summary>
        public event Action<Hero, int, Talent> MoveLibrary2TalentSet;

        /// <summary>
        /// Arguments are the hero and the talent set position being emptied back into the library.
        /// </summary>
        public event Action<Hero, int> MoveTalentSet2Library;

        /// <summary>
        /// The bool is the event's UseLamp flag.
        /// </summary>
        public event Action<Talent, bool> UnsoulBoundTalent;

        public event Action<List<Talent>> DeleteTalents;

        public event Action<Talent> GetNewTalent;

        public event Action ResetNewTalents;

        /// <summary>
        /// The list holds the talents the UI marked as consumed by the upgrade of the first
        /// argument.
        /// </summary>
        public event Action<Talent, IList<Talent>> UpgradeTalent;

        /// <summary>
        /// Arguments are the hero and the two talent set positions whose contents are swapped.
        /// </summary>
        public event Action<Hero, int, int> SwapInTalentSet;

        /// <summary>
        /// Arguments are the hero, the talent's position in the set, and the action bar index to
        /// bind it to.
        /// </summary>
        public event Action<Hero, int, int> SetTalentActionBarIndex;

        public event Action<Hero> CalcHeroStatsRequest;
        public event Action<Hero> HireHeroRequest;
        public event Action<Hero> BuyHeroGoldRequest;
        public event Action<Hero> HireHeroMarketingEventRequest;
        public event Action<Hero> HireSpecialHeroMarketinEventRequest;

        public event Action<HeroSkin> BuyHeroSkin;
        public event Action<Hero, HeroSkin> SelectHeroSkin;

        /// <summary>
        /// Raised from StartGameEvent with the chosen hero, the map and whether to play with bots.
        /// </summary>
        public event Action<Hero, Map, bool> StartSession;

        public event Action StartMatchmakingWithParty;

        public event Action CancelMachmaking;

        public event Action<bool> MachmakingAccepted;

        public event Action<bool> MachmakingReconnected;

        public event Action<BuildingPlan> StartBuildingConstruction;

        public event Action<BuildingMode> SetBuildingMode;

        public event Action<Building> SellBuilding;

        public event Action<Building> MoveBuildingToPocket;

        public event Action<BuildingPlan> SellBuildingFromPocket;

        public event Action<bool> ChatActivityChanged;

        /// <summary>
        /// Arguments are the channel id and the message text; used when the chat input has no
        /// target player.
        /// </summary>
        public event Action<int, string> ChatChannelMessage;

        /// <summary>
        /// Arguments are the target player id and the message text.
        /// </summary>
        public event Action<string, string> ChatPrivateMessage;

        public event Action<string> AddNewFriend;

        public event Action<Hero> PickHeroForParty;

        public event Action<Player> PartyMemberKickRequest;

        public event Action<Player, bool> ResponseToJoinParty;

        public event Action<Map, bool> PickMapForParty;

        /// <summary>
        /// Arguments are the invited player, the map currently selected in the UI, and the UI's
        /// play-with-bots flag.
        /// </summary>
        public event Action<Player, Map, bool> InviteFriendToParty;

        /// <summary>
        /// Same as InviteFriendToParty, but the player is identified only by an IRC id string, for
        /// invites made from a chat channel.
        /// </summary>
        public event Action<string, Map, bool> InviteFriendToPartyByIrcId;

        public event Action<Player, Map, bool> InviteFriendToEnemyParty;

        public event Action<Friend> AddToFavorites;

        public event Action<Friend> RemoveFromFavorites;

        public event Action<string> RequestFriendship;

        public event Action<Friend> RemoveFriend;

        /// <summary>
        /// The second argument is the callback supplied by the UI event; it is passed on unchanged
        /// for the subscriber to call.
        /// </summary>
        public event Action<string, Action> SearchForGameRequest;

        public event Action<IgnoredPlayer> RemoveIgnore;

        /// <summary>
        /// Arguments are the player's IRC id and the player's display name.
        /// </summary>
        public event Action<string, string> IgnoreUser;

        public event Action<Building> StopProduction;

        public event Action<Building> HurryUpProduction;

        /// <summary>
        /// Arguments are the building, the production cycle and a custom value, all taken from
        /// StartProductionEvent.
        /// </summary>
        public event Action<Building, int, int> StartProduction;

        public event Action<Building> CollectResources;

        public event Action<Building> UpgradeBuilding;

        public event Action<Building> CollectTalents;

        public event Action<Building, Player> PlaceFriendToBuildingRequest;

        public event Action<Building, Player> RemoveFriendFromBuildingRequest;

        public event Action<Building, Hero> PlaceHeroToBuildingRequest;

        public event Action<Building, Hero> RemoveHeroFromBuildingRequest;

        public event Action<Transmutation> SetTransmutationCrystalCount;

        public event Action<Building> StartProductionRequest;

        public event Action<Building> StopProductionRequest;

        public event Action<Building> SetCycleResourcesEventRequest;

        /// <summary>
        /// The int is the decision index chosen when completing the quest.
        /// </summary>
        public event Action<Quest, int> CompleteQuest;

        public event Action<Quest> AcceptQuest;

        public event Action<Quest, QuestObjective> QuickActionObjective;

        public event Action<Quest, QuestObjective> SkipObjective;

        public event Action<OpenWindowConditionType> WindowOpened;

        public event Action<MarketingEvent> MarkEventViewedRequest;

        public event Action<SteamBuyItem> BuySteamItemRequest;

        public event Action OpenSteamDLCRequest;

        public event Action<GarrezaBuyItem> BuyGarrezaItemRequest;

        public event Action BuyTournamentTicketForSilver;

        public event Action BuyTournamentTicketForGold;

        public event Action<string, string> RenameGuildRequest;

        public event Action<string, string> CreateGuildRequest;

        public event Action LeaveGuild;

        public event Action DestroyGuild;

        public event Action<ViewModel.Entities.Guild.GuildInvite> AcceptGuildInvite;

        public event Action<ViewModel.Entities.Guild.GuildInvite> DeclineGuildInvite;

        public event Action<ViewModel.Entities.Guild.GuildInvite> IgnoreGuildInvite;

        public event Action<Player> InvitePlayerToGuild;

        public event Action<string> InviteToGuildByNick;

        public event Action<ViewModel.Entities.Guild.GuildMember> SetGuildMaster;

        public event Action<ViewModel.Entities.Guild.GuildMember> RemoveFromGuild;

        public event Action<ViewModel.Entities.Guild.GuildMember> IncreaseGuildRank;

        public event Action<ViewModel.Entities.Guild.GuildMember> DecreaseGuildRank;

        public event Action<string> SetNewMessageOfTheDay;

        public event Action<ResourcePack> InvestResources;

        public event Action StartGuildPremium;

        public event Action<Talent> TakeTalentFromBank;

        public event Action<Talent> PlaceTalentToBank;

        public event Action<Bind> WriteBind;

        public event Action ResetBinds;

        public event Action<bool> ManeuversAccepted;

        public event Action ChangeFraction;

        public event Action ResetAccount;

        public event Action<string> ChangeNickName;

        public event Action<ReportPlayer> PlayerReport;

        /// <summary>
        /// Reads through to the screen on every access, so it always reflects the screen's current
        /// view models.
        /// </summary>
        public ViewModels ViewModels
        {
            get { return _gameScreen.ViewModels; }
        }

        private void SubscribeForTamburEvents()
        {
            // Tambur hero selection and readiness are forwarded with just the hero.
            _gameScreen.AddEventListener<TamburHeroSelectedEvent>(e => EventHelper.Invoke(TamburHeroSelected, e.Hero));
            _gameScreen.AddEventListener<TamburHeroReadyEvent>(e => EventHelper.Invoke(TamburHeroReady, e.Hero));
        }

        public void ShowUI(bool show)
        {
            _gameScreen.Visible = show;
        }

        /// <summary>
        /// Ignores sender and e and reads the global FlashInput state instead. A KeyDown of F12
        /// toggles the whole screen's visibility, so pressing F12 twice hides and then shows the UI
        /// again.
        /// </summary>
        private void OnGameScreenEvent(object sender, Flash.Event e)
        {
            if (FlashInput.Input.Event.keyCode == UnityEngine.KeyCode.F12 &&
               FlashInput.Input.Event.type == UnityEngine.EventType.KeyDown)
            {
                _gameScreen.Visible = !_gameScreen.Visible;
            }
        }

        public void EnableZoomIn(bool enable)
        {
            _gameScreen.MainWidget.ZoomInEnabled = enable;
        }

        public void EnableZoomOut(bool enable)
        {
            _gameScreen.MainWidget.ZoomOutEnabled = enable;
        }

        public void SetBeutifulCameraMode(bool isBeautiful)
        {
            _gameScreen.SetBeutifulCameraMode(isBeautiful);
        }

        private void OnZoomIn(Flash.Event ev)
        {
            EventHelper.Invoke(ZoomIn);
        }

        private void OnZoomOut(Flash.Event ev)
        {
            EventHelper.Invoke(ZoomOut);
        }

        private void OnFullScreen(Flash.Event ev)
        {
            // The new state is the opposite of Unity's current one: in a window the event carries
            // true, and in full screen it carries false. The dispatcher itself does not change the
            // screen mode.
            EventHelper.Invoke(FullScreen, !UnityEngine.Screen.fullScreen);
        }

        private void OnHeroStatManageButtonClicked(HeroStatButtonEvent buttonEvent)
        {
            // Each click adds one point to the stat type carried by the button event.
            EventHelper.Invoke(OnAddOneStatPointEvent, buttonEvent.Hero, buttonEvent.StatsType);
        }

        private void OnResetNewTalentsEvent(ResetNewTalentsEvent obj)
        {
            EventHelper.Invoke(ResetNewTalents);
        }

        private void OnDeleteTalents(DeleteTalentsEvents itemEvent)
        {
            EventHelper.Invoke(DeleteTalents, itemEvent.Talents);
        }

        #region Talents forward

        private void OnDropLibrary2TalentSet(DropLibrary2TalentSetEvent evt)
        {
            EventHelper.Invoke(MoveLibrary2TalentSet, evt.Hero, evt.TalentPosition, evt.DragTalent);
        }

        private void OnDropTalentSet2Library(DropTalentSet2LibraryEvent evt)
        {
            EventHelper.Invoke(MoveTalentSet2Library, evt.Hero, evt.TalentPosition);
        }

        private void OnUnsoulBoundTalent(UnsoulBoundEvent evt)
        {
            EventHelper.Invoke(UnsoulBoundTalent, evt.Talent, evt.UseLamp);
        }

        /// <summary>
        /// Passes the calculator on to the screen, which keeps it; the dispatcher keeps no
        /// reference of its own.
        /// </summary>
        public void SetTalentsUpgradeCalculator(ITalentUpgradeCalculator talentUpgradeCalculator)
        {
            _gameScreen.SetTalentUpgradeCalculator(talentUpgradeCalculator);
        }

        private void OnUpgradeTalent(TalentUpgradeEvent evt)
        {
            EventHelper.Invoke(UpgradeTalent, evt.Talent, evt.ConsumableTalents);
        }

        private void OnDropTalentSet2TalentSet(DropTalentSet2TalentSetEvent evt)
        {
            EventHelper.Invoke(SwapInTalentSet, evt.Hero, evt.FirstPosition, evt.SecondPosition);
        }

        private void OnActionBarIndex(ActionBarIndexEvent evt)
        {
            EventHelper.Invoke(SetTalentActionBarIndex, evt.Hero, evt.TalentPos, evt.ActionBarIndex);
        }
        #endregion

        /// <summary>
        /// When the lord's settings require a buy confirmation, the request is wrapped in a
        /// callback that the screen runs only after the player confirms. Otherwise HireHeroRequest
        /// is raised at once. In both cases the hero comes from the original event.
        /// </summary>
        private void OnHireHero(HireHeroEvent heroEvent)
        {
            if (ViewModels.Lord.IsNeedToShowBuyConfirmation)
            {
                _gameScreen.AskHireHeroConfirmation(() => EventHelper.Invoke(HireHeroRequest, heroEvent.Hero), heroEvent.Hero);
            }
            else
            {
                EventHelper.Invoke(HireHeroRequest, heroEvent.Hero);
            }
        }

        private void OnBuyHeroGold(BuyHeroGoldEvent heroEvent)
        {
            EventHelper.Invoke(BuyHeroGoldRequest, heroEvent.Hero);
        }

        /// <summary>
        /// Registers the matchmaking listeners: starting a session, starting with a party,
        /// accepting or declining a found match, cancelling, and reconnecting.
        /// </summary>
        private void SetupMatchmaking()
        {
            _gameScreen.AddEventListener<StartGameEvent>(ev => EventHelper.Invoke(StartSession, ev.Hero, ev.Map, ev.PlayWithBots));
            _gameScreen.AddEventListener<StartMatchmakingWithPartyEvent>(ev => EventHelper.Invoke(StartMatchmakingWithParty));
            // IsAccepted is the player's answer to the match confirmation, so false here means the
            // match was declined, not cancelled.
            _gameScreen.AddEventListener<MatchmakingConfirmEvent>(ev => EventHelper.Invoke(MachmakingAccepted, ev.IsAccepted));
            _gameScreen.AddEventListener<MatchmakingCancelEvent>(ev => EventHelper.Invoke(CancelMachmaking));
            _gameScreen.AddEventListener<MatchMakingReconnectEvent>(ev => EventHelper.Invoke(MachmakingReconnected, ev.IsAccepted));
        }

        /// <summary>
        /// Called from outside once construction begins, so the containers widget highlights the
        /// plan that was started.
        /// </summary>
        public void BuildingStarted(BuildingPlan buildingPlan)
        {
            _gameScreen.ContainersWidget.SelectBuilding(buildingPlan);
        }

        private void OnBuildConstruction(BuildConstructionEvent evt)
        {
            EventHelper.Invoke(StartBuildingConstruction, evt.Plan);
        }

        private void OnBuildingModeChange(BuildingModeEvent evt)
        {
            EventHelper.Invoke(SetBuildingMode, evt.ModeType);
        }

        /// <summary>
        /// Starts the screen's own sell flow; the outgoing SellBuilding event is raised later, from
        /// SellBuildingEvent.
        /// </summary>
        public void SellBuildingAttempt(Building building)
        {
            _gameScreen.SellBuildingAttempt(building);
        }

        public void MoveBuildingToPocketAttempt(Building building)
        {
            _gameScreen.MoveBuildingToPocketAttempt(building);
        }

        /// <summary>
        /// SellBuildingFromPocket is raised only if the screen runs the callback it receives, so a
        /// declined dialog sends nothing.
        /// </summary>
        private void OnSellFromPocket(SellFromPocketEvent evt)
        {
            _gameScreen.SellFromPocketAttempt(evt.BuildingPlan, () => EventHelper.Invoke(SellBuildingFromPocket, evt.BuildingPlan));
        }

        /// <summary>
        /// buildName and cost fill format arguments 0 and 1 of the localized text. The dialog, the
        /// lord's state and the event view model are passed to BuyForGoldUtils, which decides
        /// whether okAction or failAction runs.
        /// </summary>
        public void AskBuildingGoldPrice(string buildName, int cost, Action okAction, Action failAction)
        {
            var message = string.Format(TextResources.PlaceBuildingForGoldConfirmation, buildName, cost);
            BuyForGoldUtils.AskGoldConfirmation(_gameScreen, ViewModels.Lord, ViewModels.Events, message, cost, okAction, failAction);
        }

        public void ShowTutorial(bool show)
        {
        }

        /// <summary>
        /// Shows the error on the screen; the isFatalError flag is passed on unchanged.
        /// </summary>
        public void ShowError(string errorText, bool isFatalError)
        {
            _gameScreen.ShowErrorMessage(errorText, isFatalError);
        }

        public void SetConnectionLost(bool isConnectionLost)
        {
            _gameScreen.SetConnectionLost(isConnectionLost);
        }

        private void OnChatActivityChanged(ChatActivityChangedEvent evt)
        {
            EventHelper.Invoke(ChatActivityChanged, evt.ChatOpened);
        }

        #region Chat

        public void AddChatMessage(int channelId, string playerId, string playerName, string message)
        {
            _gameScreen.AddChatMessage(channelId, playerId, playerName, message);
        }

        /// <summary>
        /// A PlayerID equal to String.Empty means a channel message. Any other value, including
        /// null, takes the private message branch, because null is not equal to the empty string.
        /// </summary>
        private void OnChatInput(ChatInputEvent evt)
        {
            if (evt.PlayerID == String.Empty)
            {
                EventHelper.Invoke(ChatChannelMessage, evt.ChannelId, evt.Message);
            }
            else
            {
                EventHelper.Invoke(ChatPrivateMessage, evt.PlayerID, evt.Message);
            }
        }

        /// <summary>
        /// timeLeft and isAdminMute are passed unchanged to the chat control for the given channel.
        /// </summary>
        public void SetMute(int channelId, int timeLeft, bool isAdminMute)
        {
            _gameScreen.ContainersWidget.ChatControl.SetMute(channelId, timeLeft, isAdminMute);
        }

        public void AddChatChannel(ChannelDescription channelDescription, ChannelUsageType usageType)
        {
            _gameScreen.AddChatChannel(channelDescription, usageType);
        }

        public void RemoveChannel(int channelId)
        {
            _gameScreen.RemoveChannel(channelId);
        }

        public void OpenChatChannel(int channelId)
        {
            _gameScreen.OpenChatChannel(channelId);
        }

        public void AddMyPrivateMessage(int channelId, string recieverId, string message)
        {
            _gameScreen.AddMyPrivateMessage(channelId, recieverId, message);
        }

        public void AddAdminNick(string nickname)
        {
            _gameScreen.ContainersWidget.ChatControl.AddAdminNick(nickname);
        }

        /// <summary>
        /// The color array is handed to the chat control as is; its layout is defined by that
        /// control.
        /// </summary>
        public void SetAdminMessageColor(float[] adminMessageColor)
        {
            _gameScreen.ContainersWidget.ChatControl.SetAdminMessageColor(adminMessageColor);
        }

        public void SetDefaultChatChannel(int channelId)
        {
            _gameScreen.SetDefaultChatChannel(channelId);
        }

        public void AddSystemMessage(string message)
        {
            _gameScreen.AddSystemMessage(message);
        }

        public void AddMessageToPartyChannel(string message)
        {
            _gameScreen.AddMessageToPartyChannel(message);
        }

        #endregion

        private void OnAddFriendEvent(AddFriendEvent evt)
        {
            EventHelper.Invoke(AddNewFriend, evt.PlayerId);
        }

        #region Screen Names

        public void GateSelected()
        {
            _gameScreen.ShowStartSession();
        }

        public void AcademySelected()
        {
            _gameScreen.ShowTalentWindow();
        }

        public void AlchemySelected()
        {
            _gameScreen.ShowAlchemy();
        }

        /// <summary>
        /// Opens the building's window on the screen; OpenBuildingByPlan and NotifyGuildEntered
        /// also go through this method.
        /// </summary>
        public void BuildingSelected(Building building)
        {
            _gameScreen.SelectBuilding(building);
        }

        /// <summary>
        /// Opens the window of the lord's first building of the plan, if he has one.
        /// </summary>
        private void OpenBuildingByPlan(BuildingPlan plan)
        {
            // Buildings without a plan are skipped so the Id comparison never reads a null plan.
            // With two buildings of the same plan, only the first in ViewModels.Buildings opens.
            var building = ViewModels.Buildings.FirstOrDefault(b => b.BuildingPlan != null && b.BuildingPlan.Id == plan.Id);
            if (building != null)
                BuildingSelected(building);
        }

        #endregion

        /// <summary>
        /// Shows the join prompt in the matchmaking widget and also posts a system chat line with
        /// the inviter's nickname, so the invite stays visible in chat after the prompt is closed.
        /// </summary>
        public void InviteToParty(Player inviter)
        {
            _gameScreen.MatchMakingWidget.AskToJoinParty(inviter);
            _gameScreen.AddSystemMessage(String.Format(TextResources.PartyJoinDialogText, inviter.NickName));
        }

        public void RemoveInvite(Player user)
        {
            _gameScreen.MatchMakingWidget.RemoveInvite(user);
        }

        private void OnPartyKick(PartyKickEvent ev)
        {
            EventHelper.Invoke(PartyMemberKickRequest, ev.Player);
        }

        private void OnJoinResponse(PartyJoinResponseEvent ev)
        {
            EventHelper.Invoke(ResponseToJoinParty, ev.Player, ev.Response);
        }

        /// <summary>
        /// A hero pick is forwarded only while the aggregated party has at least one member; with
        /// an empty party the pick stays in the UI alone.
        /// </summary>
        private void OnPickHeroForParty(PickHeroForPartyEvent ev)
        {
            if (_gameScreen.ViewModels.AggregatedParty.Party.Any())
            {
                EventHelper.Invoke(PickHeroForParty, ev.Hero);
            }
        }

        /// <summary>
        /// Puts the friend's party status back to None so the UI no longer shows them as invited; a
        /// null friend is ignored.
        /// </summary>
        public void UpdateOnFriendInviteFailed(Friend viewFriend)
        {
            if (viewFriend == null) return;
            viewFriend.PartyStatus = PlayerPartyStatus.None;
        }

        /// <summary>
        /// Registers the friends-list listeners: party and enemy-party invites, favorites,
        /// friendship requests, removal and game search.
        /// </summary>
        private void SetupFriends()
        {
            _gameScreen.AddEventListener<InviteToPartyEvent>(OnInviteToParty);
            _gameScreen.AddEventListener<InviteToEnemyPartyEvent>(OnInviteToEnemyParty);
            _gameScreen.AddEventListener<AddToFavoriteEvent>(e => EventHelper.Invoke(AddToFavorites, e.Player));
            _gameScreen.AddEventListener<RemoveFromFavoriteEvent>(e => EventHelper.Invoke(RemoveFromFavorites, e.Player));
            _gameScreen.AddEventListener<RequestFriendshipEvent>(e => EventHelper.Invoke(RequestFriendship, e.Nick));
            _gameScreen.AddEventListener<RemoveFriendEvent>(e => EventHelper.Invoke(RemoveFriend, e.Friend));
            _gameScreen.AddEventListener<SearchForGameEvent>(e => EventHelper.Invoke(SearchForGameRequest, e.Nick, e.CallBack));
        }

        /// <summary>
        /// The status is set only when a player object is present, but the event is raised in
        /// either case with the map and bots flag currently chosen in the UI.
        /// </summary>
        private void OnInviteToEnemyParty(InviteToEnemyPartyEvent obj)
        {
            var player = obj.Player;
            if (player != null)
            {
                player.PartyStatus = PlayerPartyStatus.IsInvitedToEnemyParty;
            }
            EventHelper.Invoke(InviteFriendToEnemyParty, obj.Player, _gameScreen.ViewModels.Maps.UIOnlySelectedMap, _gameScreen.ViewModels.Maps.UIPlayWithBots);
        }

        /// <summary>
        /// A player object means an invite from the friends list, which marks that player as
        /// invited. Without one, the invite is sent by IRC id instead, and no status is changed
        /// because there is no object to mark.
        /// </summary>
        private void OnInviteToParty(InviteToPartyEvent obj)
        {
            var player = obj.Player;
            if (player != null)
            {
                player.PartyStatus = PlayerPartyStatus.IsInvited;
                EventHelper.Invoke(InviteFriendToParty, obj.Player, _gameScreen.ViewModels.Maps.UIOnlySelectedMap, _gameScreen.ViewModels.Maps.UIPlayWithBots);
        }
            else // Invite from IRC channel
    {
                EventHelper.Invoke(InviteFriendToPartyByIrcId, obj.PlayerIrcId, _gameScreen.ViewModels.Maps.UIOnlySelectedMap, _gameScreen.ViewModels.Maps.UIPlayWithBots);
            }
        }

        #region

        /// <summary>
        /// Конвертирует из ViewModel.Entities.TextStyle и ViewModel.Entities.ImageStyle
        /// во внутренние ui-стили и сетит в FormatParser.PredefinedStyles и FormatParser.PredefinedImages
        /// </summary>
        public void InitFontStyles(IEnumerable<ViewModel.Entities.TextStyle> styles,
                                   IEnumerable<ViewModel.Entities.ImageStyle> imageStyles)
        {
            //  Convert font styles.
            foreach (var style in styles)
            {
                // Each style starts from the default style, so any property not set below keeps
                // its default value.
                var uiStyle = TextStyle.GenerateDefaultStyle();
                // Channel values are copied one by one from the view-model color into a Unity
                // Color.
                uiStyle.Color = new UnityEngine.Color(style.Color.R, style.Color.G, style.Color.B, style.Color.A);
                uiStyle.GlowColor = new UnityEngine.Color(style.GlowColor.R, style.GlowColor.G, style.GlowColor.B,
                                              style.GlowColor.A);
                uiStyle.FontSize = style.FontSize;

                // Bold and italic together are checked first so that they map to BoldAndItalic.
                // When neither flag is set, the font style stays as the default style left it.
                if (style.IsBold && style.IsItalic)
                {
                    uiStyle.FontStyle = UnityEngine.FontStyle.BoldAndItalic;
                }
                else if (style.IsBold)
                {
                    uiStyle.FontStyle = UnityEngine.FontStyle.Bold;
                }
                else if (style.IsItalic)
                {
                    uiStyle.FontStyle = UnityEngine.FontStyle.Italic;
                }

                // Assigning through the indexer replaces any earlier style with the same name, so
                // later entries in the list win.
                FormatParser.PredefinedStyles[style.Name] = uiStyle;
            }

            //  Convert images.
            foreach (var style in imageStyles)
            {
                // Image styles with a null or empty path are skipped without a warning.
                if (!String.IsNullOrEmpty(style.ImagePath))
                {
                    // Leading slashes and backslashes are trimmed because Resources.Load takes
                    // paths relative to a Resources folder; "/ui/icon" becomes "ui/icon". The
                    // as-cast gives null for a missing asset and also for an asset that is not a
                    // Texture2D.
                    var texture = UnityEngine.Resources.Load(style.ImagePath.TrimStart(new[] { '/', '\\' })) as UnityEngine.Texture2D;
                    if (texture != null)
                    {
                        FormatParser.PredefinedImages[style.Name] = texture;
                    }
                    else
                    {
                        // On a failed load only a warning is logged, and any texture already
                        // stored under that name is kept.
                        CLI.Warning("Can't find texture '{0}' for image '{1}'", style.ImagePath, style.Name);
                    }
                }
            }
        }

        #endregion

        private void OnIgnorePlayer(IgnorePlayerByIrcIdEvent evt)
        {
            EventHelper.Invoke(IgnoreUser, evt.PlayerIrcId, evt.PlayerName);
        }

        private void OnRemoveIgnore(RemoveIgnorEvent evt)
        {
            EventHelper.Invoke(RemoveIgnore, evt.IgnoredPlayer);
        }

        /// <summary>
        /// Registers the building listeners. Most forward the building alone; the others add a
        /// production cycle, a hero, a friend, or a transmutation.
        /// </summary>
        private void SubscribeForBuildings()
        {
            _gameScreen.AddEventListener<UpgradeBuildingEvent>(evt => EventHelper.Invoke(UpgradeBuilding, evt.Building));
            _gameScreen.AddEventListener<SellBuildingEvent>(evt => EventHelper.Invoke(SellBuilding, evt.Building));
            _gameScreen.AddEventListener<MoveBuildingToPocketEvent>(evt => EventHelper.Invoke(MoveBuildingToPocket, evt.Building));

            _gameScreen.AddEventListener<StartProductionEvent>(ev => EventHelper.Invoke(StartProduction, ev.Building, ev.Cycle, ev.CustomValue));
            _gameScreen.AddEventListener<HurryUpProductionEvent>(ev => EventHelper.Invoke(HurryUpProduction, ev.Building));
            _gameScreen.AddEventListener<StopProductionEvent>(evt => EventHelper.Invoke(StopProduction, evt.Building));
            _gameScreen.AddEventListener<CollectResourcesEvent>(ev => EventHelper.Invoke(CollectResources, ev.Building));

            _gameScreen.AddEventListener<CollectTalentEvent>(ev => EventHelper.Invoke(CollectTalents, ev.Building));
            // Opening a building by plan is handled here rather than forwarded, by looking up the
            // lord's matching building.
            _gameScreen.AddEventListener<OpenBuildingByPlanEvent>(ev => OpenBuildingByPlan(ev.BuildingPlan));

            _gameScreen.AddEventListener<SetTransmutationCountEvent>(ev => EventHelper.Invoke(SetTransmutationCrystalCount, ev.Transmutation));

            _gameScreen.AddEventListener<DropHeroToBuildingEvent>(ev => EventHelper.Invoke(PlaceHeroToBuildingRequest, ev.Building, ev.Hero));
            _gameScreen.AddEventListener<DropHeroFromBuildingEvent>(ev => EventHelper.Invoke(RemoveHeroFromBuildingRequest, ev.Building, ev.Hero));

            _gameScreen.AddEventListener<DropFriendToBuildingEvent>(ev => EventHelper.Invoke(PlaceFriendToBuildingRequest, ev.Building, ev.Friend));
            _gameScreen.AddEventListener<DropFriendFromBuildingEvent>(ev => EventHelper.Invoke(RemoveFriendFromBuildingRequest, ev.Building, ev.Friend));

            _gameScreen.AddEventListener<SetCycleResourcesEvent>(ev => EventHelper.Invoke(SetCycleResourcesEventRequest, ev.Building));
        }

        #region Scripts

        /// <summary>
        /// The provider is given to the screen's script player, which both Play overloads below
        /// use.
        /// </summary>
        public void AssignScriptProvider(IUScriptProvider uiScriptProvider)
        {
            _gameScreen.ScriptPlayer.AssignScriptProvider(uiScriptProvider);
        }

        public void Play(string scriptName, bool useFadeOut)
        {
            _gameScreen.ScriptPlayer.Play(scriptName, useFadeOut);
        }

        /// <summary>
        /// Same as the two-argument Play, plus a callback passed on to the script player.
        /// </summary>
        public void Play(string scriptName, bool useFadeOut, Action callBack)
        {
            _gameScreen.ScriptPlayer.Play(scriptName, useFadeOut, callBack);
        }

        public void ConstructionWindowClick()
        {
            _gameScreen.ConstructionWindowClick();
        }
        #endregion

        #region Quests

        /// <summary>
        /// The screen itself serves as the quest action handler, so quest actions go directly to
        /// it.
        /// </summary>
        public IQuestActionHandler QuestActionHandler
        {
            get { return _gameScreen; }
        }

        /// <summary>
        /// WindowOpened is raised with AtControlScreen before the screen is started, so subscribers
        /// hear about the control screen first.
        /// </summary>
        public void OnScreenStarted()
        {
            EventHelper.Invoke(WindowOpened, OpenWindowConditionType.AtControlScreen);

            _gameScreen.StartScreen();
        }

        public void ChangeQuestSubscriptionsMode(bool isOff)
        {
            _gameScreen.ChangeQuestSubscriptionsMode(isOff);
        }

        private void SubscribeForQuests()
        {
            _gameScreen.AddEventListener<AcceptQuestEvent>(evt => EventHelper.Invoke(AcceptQuest, evt.Quest));
            // DecisionIndex is the quest's chosen decision and is passed as the second argument of
            // CompleteQuest.
            _gameScreen.AddEventListener<CompleteQuestEvent>(evt => EventHelper.Invoke(CompleteQuest, evt.Quest, evt.DecisionIndex));
            _gameScreen.AddEventListener<QuestQuickActionEvent>(evt => EventHelper.Invoke(QuickActionObjective, evt.Quest, evt.QuestObjective));
            _gameScreen.AddEventListener<SkipObjectiveEvent>(evt => EventHelper.Invoke(SkipObjective, evt.Quest, evt.QuestObjective));
        }

        #endregion

        /// <summary>
        /// Registers the marketing and shop listeners: marking events viewed, store purchases, DLC
        /// and tournament tickets.
        /// </summary>
        private void SubscribeForMarketingEvents()
        {
            _gameScreen.AddEventListener<LookThroughNewMarketingEvent>(e => EventHelper.Invoke(MarkEventViewedRequest, e.MarketingEvent));
            _gameScreen.AddEventListener<BuySteamItemEvent>(e => EventHelper.Invoke(BuySteamItemRequest, e.SteamBuyItem));
            _gameScreen.AddEventListener<OpenSteamDLCEvent>(e => EventHelper.Invoke(OpenSteamDLCRequest));
            _gameScreen.AddEventListener<BuyGarrezaItemEvent>(e => EventHelper.Invoke(BuyGarrezaItemRequest, e.GarrezaBuyItem));
            _gameScreen.AddEventListener<BuyTournamentTicketEvent>(BuyTournamentTicket);
        }

        /// <summary>
        /// Silver and gold tickets raise separate events; any other ticket type raises nothing.
        /// </summary>
        private void BuyTournamentTicket(BuyTournamentTicketEvent evt)
        {
            if (evt.TicketType == TournamentTicketType.SilverTicket)
            {
                EventHelper.Invoke(BuyTournamentTicketForSilver);
            }
            else if (evt.TicketType == TournamentTicketType.GoldTicket)
            {
                EventHelper.Invoke(BuyTournamentTicketForGold);
            }
        }

        #region Guilds

        /// <summary>
        /// Registers guild management listeners for naming, invites, member ranks, message of the
        /// day, investments, premium and the talent bank.
        /// </summary>
        private void SubscribeForGuildEvents()
        {
            _gameScreen.AddEventListener<RenameGuildEvent>(e => EventHelper.Invoke(RenameGuildRequest, e.ShortName, e.FullName));
            _gameScreen.AddEventListener<CreateGuildEvent>(e => EventHelper.Invoke(CreateGuildRequest, e.ShortName, e.FullName));
            _gameScreen.AddEventListener<DestroyGuildEvent>(e => EventHelper.Invoke(DestroyGuild));

            // Accepting an invite goes through a named handler because the screen must approve it
            // first.
            _gameScreen.AddEventListener<AcceptGuildInviteEvent>(OnAcceptGuildInviteClick);
            _gameScreen.AddEventListener<DeclineGuildInviteEvent>(e => EventHelper.Invoke(DeclineGuildInvite, e.Invite));
            _gameScreen.AddEventListener<IgnoreGuildInviteEvent>(e => EventHelper.Invoke(IgnoreGuildInvite, e.Invite));

            _gameScreen.AddEventListener<SetGuildMasterEvent>(e =>EventHelper.Invoke(SetGuildMaster, e.Member));
            _gameScreen.AddEventListener<RemoveGuildMemberEvent>(e => EventHelper.Invoke(RemoveFromGuild, e.Member));
            _gameScreen.AddEventListener<DecreaseGuildRankEvent>(e => EventHelper.Invoke(DecreaseGuildRank, e.Member));
            _gameScreen.AddEventListener<IncreaseGuildRankEvent>(e => EventHelper.Invoke(IncreaseGuildRank, e.Member));

            _gameScreen.AddEventListener<QuitGuildEvent>(e => EventHelper.Invoke(LeaveGuild));
            _gameScreen.AddEventListener<InviteToGuildEvent>(e => EventHelper.Invoke(InvitePlayerToGuild, e.Player));
            _gameScreen.AddEventListener<InviteToGuildByNickEvent>(e => EventHelper.Invoke(InviteToGuildByNick, e.Nick));

            _gameScreen.AddEventListener<SetMessageOfTheDayEvent>(e => EventHelper.Invoke(SetNewMessageOfTheDay, e.NewMessage));

            _gameScreen.AddEventListener<InvestResourcesEvent>(e => EventHelper.Invoke(InvestResources, e.Resourses));
            _gameScreen.AddEventListener<StartGuildPremiumEvent>(e => EventHelper.Invoke(StartGuildPremium));

            _gameScreen.AddEventListener<TakeFromBankTalentEvent>(e => EventHelper.Invoke(TakeTalentFromBank, e.Talent));
            _gameScreen.AddEventListener<PlaceToBankTalentEvent>(e => EventHelper.Invoke(PlaceTalentToBank, e.Talent));
        }

        /// <summary>
        /// Acts only when the guild exists and is not still waiting for creation. It then opens the
        /// first Guild building among the lord's buildings; if there is none, nothing happens.
        /// </summary>
        public void NotifyGuildEntered()
        {
            if(ViewModels.Guild.Exist && !ViewModels.Guild.WaitingCreation)
            {
                var guild = ViewModels.Buildings.OfType<ViewModel.Entities.Buildings.Guild>().FirstOrDefault();
                if(guild == null)
                    return;
                BuildingSelected(guild);
            }

        }

        #endregion

        /// <summary>
        /// Key binding changes and resets are forwarded; the bind payload is passed on unchanged.
        /// </summary>
        private void SubscribeForBindEvents()
        {
            _gameScreen.AddEventListener<BindChangedEvent>(e => EventHelper.Invoke(WriteBind, e.Bind));
            _gameScreen.AddEventListener<ResetBindsEvent>(e => EventHelper.Invoke(ResetBinds));
        }

        private void OnAcceptGuildInviteClick(AcceptGuildInviteEvent e)
        {
            // AcceptGuildInvite is raised only if the screen runs the callback, which it does once
            // its own checks or dialog allow the accept.
            _gameScreen.TryAcceptGuildInvite(() => EventHelper.Invoke(AcceptGuildInvite, e.Invite));

        }

        public void CloseAllWindows()
        {
            _gameScreen.CloseAllWindows();
        }

        public void ShowAccountChangedNotification()
        {
            _gameScreen.ShowAccountChangedNotification();
        }

        /// <summary>
        /// Tells the input dialog window that the account change failed so it can show that.
        /// </summary>
        public void AccountChangeFailed()
        {
            _gameScreen.InputDialogWindow.ChangeFailed();
        }

        public void ShowNickChangedNotification()
        {
            _gameScreen.InputDialogWindow.NickChangeCorrect();
        }

        /// <summary>
        /// Only the listed change types raise an event, and any other type is ignored. NewName is
        /// read only for a nickname change; for example, a ChangeNickName event with NewName "Ann"
        /// raises ChangeNickName("Ann").
        /// </summary>
        private void OnAccountChange(AccountChangeEvent evt)
        {
            switch (evt.Type)
            {
                case AccountChangeType.ChangeFraction:
                    EventHelper.Invoke(ChangeFraction);
                    break;
                case AccountChangeType.ResetAccount:
                    EventHelper.Invoke(ResetAccount);
                    break;
                case AccountChangeType.ChangeNickName:
                    EventHelper.Invoke(ChangeNickName,evt.NewName);
                    break;
            }
        }

        /// <summary>
        /// Opens the report window for the given user id and name; the resulting report comes back
        /// through ReportPlayerEvent.
        /// </summary>
        public void OpenReportWindow(long userId, string userName)
        {
            _gameScreen.ShowReport(userId, userName);
        }

        public void ReportPlayer(ReportPlayerEvent evt)
        {
            EventHelper.Invoke(PlayerReport, evt.ReportPlayer);
        }

        /// <summary>
        /// Shows the not-enough-points dialog built by BuyForGoldUtils from the screen and the lord
        /// view model.
        /// </summary>
        public void NotEnoughGarrezaPoints()
        {
            BuyForGoldUtils.ShowNotEnoughGarrezaPointsDialog(_gameScreen, ViewModels.Lord);
        }
    }
}

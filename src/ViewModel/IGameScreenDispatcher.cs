/*
 * Two-way contract between the game logic and the game screen. The events run from screen to
 * logic: each is a player request carrying the view objects it concerns, such as a hero, building,
 * talent, quest, friend or guild member, and the logic subscribes to act on them. The methods and
 * properties run the other way, pushing selections, chat traffic, connection state, notifications
 * and scripted UI playback into the screen. Extending IErrorHandler makes the same object the
 * target for errors.
 */
using System;
using System.Collections.Generic;
using ViewModel.Entities;
using ViewModel.Entities.BuildingPlans;
using ViewModel.Entities.Buildings;
using ViewModel.Entities.Friends;
using ViewModel.Entities.Guild;
using ViewModel.Entities.MarketingEvents;
using ViewModel.Entities.Quests;

namespace ViewModel
{
    /// <summary>
    /// The game screen as the logic side sees it: the player's actions come out as events, and
    /// the methods drive the screen.
    /// </summary>
    public interface IGameScreenDispatcher : IErrorHandler
    {
        event Action GetLevelUpRewards;

        event Action<Hero> TamburHeroSelected;

        event Action<Hero> TamburHeroReady;

        event Action<PendingInvite> AcceptPendingInvite;

        event Action<PendingInvite> DeclinePendingInvite;

        event Action<PendingInvite> IgnorePendingInvite;

        event Action<int> BuyPremiumAccount;

        event Action ZoomIn;

        event Action ZoomOut;

        event Action<bool> FullScreen;

        /// <summary>
        /// The stat travels as a StatType, the same key HeroStats is indexed by.
        /// </summary>
        event Action<Hero, StatType> OnAddOneStatPointEvent;

        event Action<Hero> ResetHeroStats;

        event Action<Hero, int, Talent> MoveLibrary2TalentSet;

        event Action<Hero, int> MoveTalentSet2Library;

        event Action<Talent, bool> UnsoulBoundTalent;

        event Action<List<Talent>> DeleteTalents;

        event Action<Talent> GetNewTalent;

        event Action ResetNewTalents;

        /// <summary>
        /// The talent to upgrade comes with a list of further talents in one request.
        /// </summary>
        event Action<Talent, IList<Talent>> UpgradeTalent;

        event Action<Hero, int, int> SwapInTalentSet;

        event Action<Hero, int, int> SetTalentActionBarIndex;

        event Action<Hero> CalcHeroStatsRequest;

        event Action<Hero> HireHeroRequest;

        event Action<Hero> BuyHeroGoldRequest;

        event Action<Hero> HireHeroMarketingEventRequest;

        event Action<Hero> HireSpecialHeroMarketinEventRequest;

        event Action<HeroSkin> BuyHeroSkin;

        event Action<Hero, HeroSkin> SelectHeroSkin;

        event Action<Hero, Map, bool> StartSession;

        event Action StartMatchmakingWithParty;

        event Action CancelMachmaking;

        event Action<bool> MachmakingAccepted;

        event Action<bool> MachmakingReconnected;

        /// <summary>
        /// StartBuildingConstruction and BuildingStarted both carry a BuildingPlan, one on each
        /// side of the contract.
        /// </summary>
        event Action<BuildingPlan> StartBuildingConstruction;

        event Action<BuildingMode> SetBuildingMode;

        event Action<Building> SellBuilding;

        event Action<Building> MoveBuildingToPocket;

        event Action<BuildingPlan> SellBuildingFromPocket;

        event Action<bool> ChatActivityChanged;

        event Action<int, string> ChatChannelMessage;

        event Action<string, string> ChatPrivateMessage;

        /// <summary>
        /// Adding a friend and requesting friendship carry only a string, not a Friend object.
        /// </summary>
        event Action<string> AddNewFriend;

        event Action<Hero> PickHeroForParty;

        event Action<Player> PartyMemberKickRequest;

        event Action<Player, bool> ResponseToJoinParty;

        event Action<Map, bool> PickMapForParty;

        event Action<Player, Map, bool> InviteFriendToParty;

        /// <summary>
        /// The string form of InviteFriendToParty, for an invitee given by id rather than as a
        /// Player.
        /// </summary>
        event Action<string, Map, bool> InviteFriendToPartyByIrcId;

        event Action<Player, Map, bool> InviteFriendToEnemyParty;

        event Action<Friend> AddToFavorites;

        event Action<Friend> RemoveFromFavorites;

        event Action<string> RequestFriendship;

        event Action<Friend> RemoveFriend;

        /// <summary>
        /// The Action rides along with the request as a callback; when it runs is up to the
        /// subscriber.
        /// </summary>
        event Action<string, Action> SearchForGameRequest;

        event Action<IgnoredPlayer> RemoveIgnore;

        event Action<string, string> IgnoreUser;

        event Action<Building> StopProduction;

        event Action<Building> HurryUpProduction;

        event Action<Building, int, int> StartProduction;

        event Action<Building> CollectResources;

        event Action<Building> UpgradeBuilding;

        event Action<Building> CollectTalents;

        event Action<Building, Player> PlaceFriendToBuildingRequest;

        event Action<Building, Player> RemoveFriendFromBuildingRequest;

        event Action<Building, Hero> PlaceHeroToBuildingRequest;

        event Action<Building, Hero> RemoveHeroFromBuildingRequest;

        event Action<Transmutation> SetTransmutationCrystalCount;

        event Action<Building> StartProductionRequest;

        event Action<Building> StopProductionRequest;

        event Action<Building> SetCycleResourcesEventRequest;

        event Action<Quest, int> CompleteQuest;

        event Action<Quest> AcceptQuest;

        /// <summary>
        /// Both name one objective of a quest; QuestConverter fills QuickActionText, CanSkip and
        /// SkipPrice on objectives, which is what the screen has at hand when it raises these.
        /// </summary>
        event Action<Quest, QuestObjective> QuickActionObjective;

        event Action<Quest, QuestObjective> SkipObjective;

        event Action<OpenWindowConditionType> WindowOpened;

        event Action<MarketingEvent> MarkEventViewedRequest;

        event Action<SteamBuyItem> BuySteamItemRequest;

        event Action OpenSteamDLCRequest;

        event Action<GarrezaBuyItem> BuyGarrezaItemRequest;

        /// <summary>
        /// Separate events for silver and gold, matching the two prices a TournamentEvent holds.
        /// </summary>
        event Action BuyTournamentTicketForSilver;

        event Action BuyTournamentTicketForGold;

        event Action<string, string> RenameGuildRequest;

        event Action<string, string> CreateGuildRequest;

        event Action LeaveGuild;

        event Action DestroyGuild;

        event Action<GuildInvite> AcceptGuildInvite;

        event Action<GuildInvite> DeclineGuildInvite;

        event Action<GuildInvite> IgnoreGuildInvite;

        event Action<Player> InvitePlayerToGuild;

        event Action<string> InviteToGuildByNick;

        event Action<GuildMember> SetGuildMaster;

        event Action<GuildMember> RemoveFromGuild;

        event Action<GuildMember> IncreaseGuildRank;

        event Action<GuildMember> DecreaseGuildRank;

        event Action<string> SetNewMessageOfTheDay;

        event Action<ResourcePack> InvestResources;

        event Action StartGuildPremium;

        event Action<Talent> TakeTalentFromBank;

        event Action<Talent> PlaceTalentToBank;

        event Action<Bind> WriteBind;

        event Action ResetBinds;

        event Action<bool> ManeuversAccepted;

        event Action ChangeFraction;

        event Action ResetAccount;

        event Action<string> ChangeNickName;

        event Action<ReportPlayer> PlayerReport;

        ViewModels ViewModels { get; }

        void ShowUI(bool show);

        void EnableZoomIn(bool enable);

        void EnableZoomOut(bool enable);

        void SetBeutifulCameraMode(bool isBeautiful);

        void SetTalentsUpgradeCalculator(ITalentUpgradeCalculator talentUpgradeCalculator);

        void BuildingStarted(BuildingPlan buildingPlan);

        /// <summary>
        /// These mirror ISceneEvents' SellConstructionAttempt and MoveConstructionToPocketAttempt
        /// but take a view Building; the SellBuilding and MoveBuildingToPocket events carry a
        /// Building the other way.
        /// </summary>
        void SellBuildingAttempt(Building building);

        void MoveBuildingToPocketAttempt(Building building);

        /// <summary>
        /// Returns nothing; the outcome reaches the caller only through okAction or failAction.
        /// </summary>
        void AskBuildingGoldPrice(string buildName, int cost, Action okAction, Action failAction);

        void ShowTutorial(bool show);

        /// <summary>
        /// One bool covers the states behind both of ISceneEvents' ConnectionLostEvent and
        /// ConnectionRestoreEvent.
        /// </summary>
        void SetConnectionLost(bool isConnectionLost);

        void AddChatMessage(int channelId, string playerId, string playerName, string message);

        void SetMute(int channelId, int timeLeft, bool isAdminMute);

        void AddChatChannel(ChannelDescription channelDescription, ChannelUsageType usageType);

        void RemoveChannel(int channelId);

        void OpenChatChannel(int channelId);

        void AddMyPrivateMessage(int channelId, string recieverId, string message);

        void AddAdminNick(string nickname);

        void SetAdminMessageColor(float[] adminMessageColor);

        void SetDefaultChatChannel(int channelId);

        void AddSystemMessage(string message);

        void AddMessageToPartyChannel(string message);

        void GateSelected();

        void AcademySelected();

        void AlchemySelected();

        void BuildingSelected(Building building);

        void InviteToParty(Player inviter);

        void RemoveInvite(Player user);

        void UpdateOnFriendInviteFailed(Friend viewFriend);

        void InitFontStyles(IEnumerable<TextStyle> styles, IEnumerable<ImageStyle> imageStyles);

        void AssignScriptProvider(IUScriptProvider uiScriptProvider);

        void Play(string scriptName, bool useFadeOut);

        /// <summary>
        /// Same as the overload above, plus a callBack handed to the screen along with the script.
        /// </summary>
        void Play(string scriptName, bool useFadeOut, Action callBack);

        void ConstructionWindowClick();

        IQuestActionHandler QuestActionHandler { get; }

        void OnScreenStarted();

        void ChangeQuestSubscriptionsMode(bool isOff);

        void NotifyGuildEntered();

        void CloseAllWindows();

        void ShowAccountChangedNotification();

        void AccountChangeFailed();

        void ShowNickChangedNotification();

        void OpenReportWindow(long userId, string userName);

        void NotEnoughGarrezaPoints();
    }
}

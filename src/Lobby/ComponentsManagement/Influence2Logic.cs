/*
 * Gives UI code one object through which player actions in the lobby are requested. The class
 * implements twelve influence interfaces, and every interface-typed property
 * (MatchmakingInfluence, TalentsInfluence and the rest) returns this, so all views share one
 * instance and its single field, the validator. Most methods pass their arguments straight to
 * ActionManager or to controllers reached through ControllersHolder and UIControllersHolder.
 * Talent-set moves first ask HeroUtils whether the move is allowed and report a refusal through
 * the validator before deciding whether to send the request. Several party actions look up the
 * party owner first and stop when none is set.
 */
using System.Collections.Generic;
using CastleTypes;
using ChatClient.Types;
using Lobby.GameServer;
using Lobby.Model;
using Lobby.UI;
using Lobby.Tools;
using Flash;
using ModelData;
using ModelData.Influence2Logic;
using ModelData.Logic.Utils;
using Native;
using CydeRa;
using ViewControllers;
using Hero = ModelData.Hero;
using Talent = ModelData.Talent;
using ResourceTable = ModelData.ResourceTable;

namespace Lobby.ComponentsManagement
{
    using static Lobby.Tools.Accessor;

    public class Influence2Logic : IAccountInfluence, IIgnoreListInfluence, IInfluence2Logic, ICameraInfluence,
                           IBuildingPlansInfluence, IMatchmakingInfluence, IHeroesInfluence, ITalentsInfluence,
                           IPartyInfluence, IFriendsInfluence, IBuildingsInfluence, IGuildInfluence
    {
        /// <summary>
        /// The validator is not null-checked here. It is read only by the three talent-set methods,
        /// and only when a HeroUtils check fails, so a null validator would throw at that point
        /// rather than at construction.
        /// </summary>
        public Influence2Logic(ILogicValidator validator)
        {
            _validator = validator;
        }

        public IMatchmakingInfluence MatchmakingInfluence
        {
            get { return this; }
        }

        public void StartSession(
            AdvMapDescription mapDesc,
            Hero hero,
            bool playWithBots)
        {
            ControllersHolder.MatchMakingController.StartMatchMaking(mapDesc, hero, playWithBots);
        }

        /// <summary>
        /// Party matchmaking is started with the owner's person_uid, not the current user's id.
        /// Without an owner, the error is logged and no request is sent.
        /// </summary>
        public void StartMathcmakingWithParty()
        {
            var owner = ActionManager.PartyData.owner;
            if (owner == null)
            {
                CLI.Error("Party owner is null for party: " + ActionManager.PartyData.party_uid);
                return;
            }
            ActionManager.StartPartyMatchmaking(owner.person.person_uid);
        }

        public void OnMatchmakingConfirmed(bool wantToPlay)
        {
            ControllersHolder.MatchMakingController.OnMatchmakingConfirmed(wantToPlay);
        }

        public void PingMatchmaking()
        {
            // Each ping reports the native window's active state and UniFlashPlayer.IsDeviceActive
            // along with the fixed first argument.
            ActionManager.UpdateMatchStatus("0", NativeCode.IsWindowActiveNative(), (UniFlashPlayer.IsDeviceActive));
        }

        public void CancelMatchmaking()
        {
            ControllersHolder.MatchMakingController.CancelMatchmaking();
        }

        public void OnMatchmakingReconnect(bool accept)
        {
            // Accepting reconnects to the running match; declining asks the controller to leave
            // it.
            if (accept)
                ControllersHolder.MatchMakingController.ReconnectToMatch();
            else
                ControllersHolder.MatchMakingController.LeaveMatch();
        }

        public void SetManoeuvre(bool manoeuvre)
        {
            ActionManager.SetManoeuvre(manoeuvre);
        }

        public ITalentsInfluence TalentsInfluence
        {
            get { return this; }
        }

        /// <summary>
        /// Two checks run in order: placing the item at talentPos, then extracting whatever now
        /// sits at talentPos. Each failed check is reported through the validator. NO_MONEY is the
        /// only error that is reported but does not stop the move. For example, if the placement
        /// check returns NO_MONEY, the event fires and the extraction check still runs; any other
        /// error returns at once.
        /// </summary>
        public void MoveInv2TalentSet(Hero hero, int talentPos, Talent item, bool useLamp)
        {
            var error = HeroUtils.CanPlaceItemToHero(hero, item, talentPos);
            if (error != LogicValidatorError.OK)
            {
                _validator.EmitLogicErrorEvent(error);
                if (error != LogicValidatorError.NO_MONEY)
                    return;
            }

            error = HeroUtils.CanExtractItemFromHeroByPosition(hero, talentPos);
            if (error != LogicValidatorError.OK)
            {
                _validator.EmitLogicErrorEvent(error);
                if (error != LogicValidatorError.NO_MONEY)
                    return;
            }

            // Stays 0 when the slot is empty; otherwise it carries the Id of the talent being
            // displaced, so the request names both the incoming and the outgoing talent.
            long swaptTalentId = 0;
            var swapTalent = hero.TalentSet.Get(talentPos);
            if (swapTalent != null)
                swaptTalentId = swapTalent.Id;

            ActionManager.MoveItemFromUserInventoryToTalentSet(
                hero: hero,
                talentId: item.Id,
                position: talentPos,
                swaptTalentId: swaptTalentId,
                useLamp: useLamp);
        }

        public void MoveTalentSet2Inv(Hero hero, int talentPos)
        {
            // An empty slot is logged with the hero's class_name and ends the call before any
            // validation.
            var talent = hero.TalentSet.Get(talentPos);
            if (talent == null)
            {
                CLI.Error("Talent not exist at position {0} in hero {1}", talentPos, hero.class_name);
                return;
            }

            // Same rule as in MoveInv2TalentSet: NO_MONEY is reported and the move still goes
            // ahead, while any other error stops it.
            var error = HeroUtils.CanExtractItemFromHero(hero, talent);
            if (error != LogicValidatorError.OK)
            {
                _validator.EmitLogicErrorEvent(error);
                if (error != LogicValidatorError.NO_MONEY)
                    return;
            }

            ActionManager.MoveItemFromTalentSetToUserInventory(
                hero: hero,
                talentId: talent.Id,
                position: talentPos);
        }

        public void SwapInTalentSet(Hero hero, int talentPosA, int talentPosB)
        {
            // Only position A must hold a talent; position B may be empty, and then the swap
            // becomes a move into it.
            var talent = hero.TalentSet.Get(talentPosA);
            if (talent == null)
            {
                CLI.Error("Talent not exist at position {0} in hero {1}", talentPosA, hero.class_name);
                return;
            }

            // Unlike the two move methods, any swap error, NO_MONEY included, stops the request
            // after it is reported.
            var error = HeroUtils.CanSwapItemsInHero(hero, talentPosA, talentPosB);
            if (error != LogicValidatorError.OK)
            {
                _validator.EmitLogicErrorEvent(error);
                return;
            }

            // 0 marks an empty second slot in the request.
            long p2talentId = 0;
            var talent2 = hero.TalentSet.Get(talentPosB);
            if (talent2 != null)
                p2talentId = talent2.Id;

            ActionManager.SwapItemsInTalentSet(hero: hero,
                position: talentPosA,
                talentId: talent.Id,
                position2: talentPosB,
                talent2Id: p2talentId);
        }

        /// <summary>
        /// No HeroUtils check is made here; the only requirement is a talent at talentPos. Both its
        /// Id and its PersistentId go into the request.
        /// </summary>
        public void SetActionBarIndex2Talent(Hero hero, int talentPos, int actionBarIndex)
        {
            var talent = hero.TalentSet.Get(talentPos);
            if (talent == null)
            {
                CLI.Error("Talent not exist at position {0} in hero {1}", talentPos, hero.class_name);
                return;
            }

            ActionManager.ChangeTalentSetItemActionBarIndex(
                hero,
                actionBarIndex,
                talentPos,
                talent.Id,
                talent.PersistentId);
        }

        public void RemoveTalents(List<Talent> talents)
        {
            // An empty list sends no request; a null list throws on Count.
            if (talents.Count > 0)
                ActionManager.RemoveTalents(talents);
        }

        public void ResetNewTalents()
        {
            ActionManager.ResetNewTalentsRequest();
        }

        public void MergeTalents(Talent target_talent, List<Talent> source_talents)
        {
            ActionManager.MergeTalents(target_talent, source_talents);
        }

        public void ClearItemSoulbound(Talent talent, bool useLamp)
        {
            ActionManager.ClearItemSoulbound(talent, useLamp);
        }

        public ICameraInfluence CameraInfluence
        {
            get { return this; }
        }

        public void SwitchCameraMode(int direction)
        {
            CameraSwitcher.SwitchController(direction);
        }

        public void SwitchFullscreen(bool val)
        {
        }

        public IBuildingPlansInfluence BuildingPlansInfluence
        {
            get { return this; }
        }

        public void BuildFromPocket(ModelData.Construction construction)
        {
            UIControllersHolder.BuildingProcessManager.StartBuildingProcess(construction);
        }

        public void StartBuildingConstruction(Constructon constructon)
        {
            UIControllersHolder.BuildingProcessManager.StartBuildingProcess(constructon);
        }

        /// <summary>
        /// The brush controller is switched first. When the mode is BuildMode.None, the object
        /// placer's brush is then deleted as well.
        /// </summary>
        public void SetBuildingMode(BuildMode buildingMode)
        {
            ControllersHolder.ConstructionsBrushesController.ChangeBrush(buildingMode);
            if (buildingMode == BuildMode.None)
                ObjectPlacer.DeleteBrush();
        }

        public void MakeExpansion()
        {
            ActionManager.Expansion();
        }

        public IBuildingsInfluence BuildingsInfluence
        {
            get { return this; }
        }

        public void SellConstruction(ModelData.Construction building)
        {
            ActionManager.BuildingRemove(building);
        }

        public void MoveConstructionToPocket(ModelData.Construction building)
        {
            ActionManager.MoveToPocket(building);
        }

        public void UpgradeBuilding(ModelData.Construction building)
        {
            ActionManager.UpgradeBuilding(building);
        }

        public void PlaceHeroToBuilding(ModelData.Construction construction, Hero hero)
        {
            // A hero still queued for matchmaking has the queue cancelled before the placement
            // request is sent.
            if (hero.InMatchmaking)
                ControllersHolder.MatchMakingController.CancelMatchmaking();
            ActionManager.PlaceHeroToBuilding(hero, construction);
        }

        public void RemoveHeroFromBuilding(ModelData.Construction construction, Hero hero)
        {
            ActionManager.RemoveHeroFromBuilding(hero, construction);
        }

        public void PlaceFriendToBuilding(ModelData.Construction construction, Friend friend)
        {
            ActionManager.PlaceFriendToBuilding(construction, friend.person_uid);
        }

        public void RemoveFriendFromBuilding(ModelData.Construction construction, Friend friend)
        {
            ActionManager.RemoveFriendFromBuilding(construction, friend.person_uid);
        }

        /// <summary>
        /// The two-argument overload sends 0 as the custom value.
        /// </summary>
        public void StartProduction(ModelData.Construction construction, int cycle)
        {
            ActionManager.StartProduction(construction, cycle, 0);
        }

        public void StartProduction(ModelData.Construction construction, int cycle, int customValue)
        {
            ActionManager.StartProduction(construction, cycle, customValue);
        }

        public void StopProduction(ModelData.Construction construction)
        {
            ActionManager.StopProduction(construction);
        }

        public void CollectResources(ModelData.Construction construction, int uiIndex)
        {
            ActionManager.CollectProductionResults(construction);
        }

        /// <summary>
        /// Adapts a parameterless callback to RequestResponseDelegate and discards the response
        /// arguments. With a null responseCallback, a null callback is passed on.
        /// </summary>
        public void BuyCycle(ModelData.Construction construction, System.Action responseCallback)
        {
            RequestResponseDelegate callback = null;
            if (responseCallback != null)
            {
                callback = args =>
                {
                    responseCallback.Invoke();
                };
            }
            ActionManager.BuyCycle(construction, callback);
        }
        public void CollectTalent(ModelData.Construction building)
        {
            ActionManager.CollectTalent(building);
        }

        public IHeroesInfluence HeroesInfluence
        {
            get { return this; }
        }

        public void BuyHero(int persistentId)
        {
            ActionManager.BuyHero(persistentId);
        }

        public void BuyHeroGold(int persistentId)
        {
            ActionManager.BuyHeroGold(persistentId);
        }

        public void BuySpecialHero()
        {
            ActionManager.BuySpecialHero();
        }

        public void HireHero(int persistentId)
        {
            ActionManager.HireHero(persistentId);
        }

        public void IncreaseStat(Hero hero, HeroStat stat, int value)
        {
            ActionManager.IncreaseStat(hero, stat, value);
        }

        public void ResetHeroStats(Hero hero)
        {
            ActionManager.ResetHeroStats(hero);
        }

        public void BuySkin(int persistentId)
        {
            ActionManager.BuySkin(persistentId);
        }

        public void SelectSkin(Hero hero, long skinId)
        {
            ActionManager.SelectSkin(hero, skinId);
        }

        public IPartyInfluence PartyInfluence
        {
            get { return this; }
        }

        /// <summary>
        /// Needs the party owner in both branches; without one the error is logged and nothing is
        /// sent.
        /// </summary>
        public void KickPartyMember(PartyMember member)
        {
            var owner = ActionManager.PartyData.owner;
            if (owner == null)
            {
                CLI.Error("Party owner is null for party: " + ActionManager.PartyData.party_uid);
                return;
            }
            
            // When the member being kicked is the current user (UserInfo.AUid matches), the user
            // leaves through DisbandFromParty; otherwise a kick naming both the owner and the
            // member is sent.
            if (ActionManager.UserInfo.AUid == member.person.person_uid)
                ActionManager.DisbandFromParty(owner.person.person_uid);
            else
                ActionManager.KickPlayerFromParty(owner.person.person_uid, member.person.person_uid);
        }

        /// <summary>
        /// guardParty selects TamburData instead of PartyData. The owner is taken from the selected
        /// party, and the flag is forwarded with the pick.
        /// </summary>
        public void PickHeroForParty(Hero hero, bool guardParty)
        {
            var party = ActionManager.PartyData;
            if (guardParty)
                party = ActionManager.TamburData;
            
            var owner = party.owner;
            if (owner == null)
            {
                CLI.Error("Party owner is null for party: " + party.party_uid);
                return;
            }
            ActionManager.PickHeroForParty(owner.person.person_uid, hero, guardParty);
        }

        /// <summary>
        /// Always uses PartyData. A missing owner returns silently here, while KickPartyMember and
        /// PickHeroForParty log an error.
        /// </summary>
        public void UnpickHero()
        {
            var party = ActionManager.PartyData;
            var owner = party.owner;
            if (owner == null)
                return;
            ActionManager.UnpickHero(owner.person.person_uid);
        }

        public void ChangeMapForParty(string mapId, bool withBots)
        {
            ActionManager.ChangeMapForParty(mapId, withBots);
        }

        /// <summary>
        /// The map-only overload passes null for withBots.
        /// </summary>
        public void ChangeMapForParty(string mapId)
        {
            ActionManager.ChangeMapForParty(mapId, null);
        }

        /// <summary>
        /// The bots-only overload passes string.Empty as the map id.
        /// </summary>
        public void ChangeMapForParty(bool withBots)
        {
            ActionManager.ChangeMapForParty(string.Empty, withBots);
        }


        public void RespondToJoinParty(long userId, bool response)
        {
            if (response)
                ActionManager.AcceptParty(userId);
            else
                ActionManager.DeclineParty(userId);
        }
        
        /// <summary>
        /// Shares InviteFriendToMatch with InviteFriendToEnemyParty; the second argument is false
        /// here and true there.
        /// </summary>
        public void InviteFriendToMatch(long person_uid, string mapId, bool withBots)
        {
            ActionManager.InviteFriendToMatch(person_uid, false, mapId, withBots);
        }

        public void InviteFriendToEnemyParty(long person_uid, string mapId, bool withBots)
        {
            ActionManager.InviteFriendToMatch(person_uid, true, mapId, withBots);
        }

        public void ReadyToPlayGuard()
        {
            ControllersHolder.MatchMakingController.ReadyToPlayGuard();
        }

        public IAccountInfluence AccountInfluence
        {
            get { return this; }
        }

        public void ChangeNickname(string nickname, FullRequestResponseDelegate responseDelegate)
        {
            ActionManager.ChangeNickname(nickname, responseDelegate);
        }

        public void ChangeFraction(RequestResponseDelegate responseDelegate)
        {
            ActionManager.ChangeFraction(responseDelegate);
        }

        public void ResetAccount(RequestResponseDelegate responseDelegate)
        {
            ActionManager.ResetAccount(responseDelegate);
        }

        public void ChangeNickname(string nickname)
        {
            ActionManager.ChangeNickname(nickname);
        }

        public void ChangeFraction()
        {
            ActionManager.ChangeFraction();
        }

        public void ResetAccount()
        {
            ActionManager.ResetAccount();
        }

        public void TakeLordLevelRewards(int level)
        {
            ActionManager.TakeLordLevelRewards(level);
        }

        public void BuyPremium(int type)
        {
            ActionManager.BuyPremiumAccount(type);
        }

        public void BuyPremium()
        {
            ActionManager.BuyPremiumAccount();
        }

        public void MarkEventViewed(string persistentId)
        {
            ActionManager.MarkEventViewed(persistentId);
        }

        public void SetOnlyGuard(bool onlyGuard)
        {
            ActionManager.SetOnlyGuard(onlyGuard);
        }

        /// <summary>
        /// Attaches the chat history to the complaint as one string. Each queued message's string
        /// form is followed by a newline, in queue order; for messages A and B the log is "A\nB\n".
        /// An empty queue gives an empty log, and a null history gives a fixed placeholder text
        /// instead.
        /// </summary>
        public void CreateComplaint(long toauid, int category, string text)
        {
            string log = string.Empty;
            Queue<ChatMessage> chatHistory = ComponentsAccessor.ChatClient.History;
            if (chatHistory == null)
                log = "[chat history not enabled in client]";
            else
            {
                foreach (ChatMessage msg in chatHistory)
                    log += msg + "\n";
            }
            ActionManager.CreateComplaint(toauid, category, text, log);
        }

        public void BuyTournamentTicketForGold()
        {
            // The gold purchase sends ticket type 1; BuyTournamentTicketForSilver sends 2.
            ActionManager.BuyTournamentTicket(1);
        }

        public void BuyTournamentTicketForSilver()
        {
            ActionManager.BuyTournamentTicket(2);
        }

        public IIgnoreListInfluence IgnoreListInfluence { get { return this; } }


        public void AddIgnore(long auid, string reason)
        {
            ActionManager.AddIgnore(auid, reason);
        }

        public void RemoveIgnore(long auid)
        {
            ActionManager.RemoveIgnore(auid);
        }

        public IFriendsInfluence FriendsInfluence
        {
            get { return this; }
        }

        public void AddToFavorites(Friend friend)
        {
            ActionManager.AddFriendToFavorites(friend.person_uid);
        }

        public void RemoveFromFavorites(Friend friend)
        {
            ActionManager.RemoveFriendFromFavorites(friend.person_uid);
        }

        public void RemoveFriend(Friend friend)
        {
            ActionManager.RemoveFriend(friend.person_uid);
        }

        public void SearchFriend(string name)
        {
            ActionManager.SearchFriend(name);
        }

        public void InviteFriend(long person_uid)
        {
            ActionManager.InviteFriend(person_uid);
        }

        public void AcceptFriend(SimpleFriend person)
        {
            ActionManager.AcceptFriend(person);
        }

        public void DeclineFriend(SimpleFriend person)
        {
            ActionManager.DeclineFriend(person);
        }

        /// <summary>
        /// The person is first recorded in the local ignore storage and then declined. No
        /// server-side AddIgnore is sent, unlike in IgnoreGuild.
        /// </summary>
        public void DeclineIgnoreFriend(SimpleFriend person)
        {
            AddToIgnoreListStorage(person.person_uid, person.nickName);
            ActionManager.DeclineFriend(person);
        }

        public void AddFriend(string name)
        {
            ActionManager.AddFriend(name);
        }

        /// <summary>
        /// Checks IsIgnored first, so an already ignored person is not added a second time.
        /// </summary>
        private void AddToIgnoreListStorage(long personUid, string personNick)
        {
            if (!ControllersHolder.IgnoreListStorage.IsIgnored(personUid))
                ControllersHolder.IgnoreListStorage.AddIgnore(personUid, personNick);
        }

        public void SearchGame(string nick, RequestResponseDelegate callback)
        {
            ActionManager.StartSpectate(nick);
        }

        public IGuildInfluence GuildInfluence { get { return this; } }

        public void CreateGuild(string fullname, string shortname, GuildResponseDelegate callback)
        {
            ActionManager.CreateGuild(fullname, shortname, callback);
        }

        public void RenameGuild(string fullname, string shortname, GuildResponseDelegate callback)
        {
            ActionManager.RenameGuild(fullname, shortname, callback);
        }

        public void LeaveGuild()
        {
            ActionManager.LeaveGuild();
        }

        public void DestroyGuild()
        {
            ActionManager.DestroyGuild();
        }

        public void InviteToGuildByNick(string nick)
        {
            ActionManager.InviteToGuildByNick(nick);
        }

        public void InviteToGuildByPlayerAuid(long personAuid)
        {
            ActionManager.InviteToGuildByAuid(personAuid);
        }

        public void AcceptGuild(GuildInvite invite, GuildResponseDelegate callback)
        {
            ActionManager.AcceptGuild(invite.guildAuid, callback);
        }

        public void DeclineGuild(GuildInvite invite)
        {
            ActionManager.DeclineGuild(invite.guildAuid);
        }

        /// <summary>
        /// Runs three steps: decline the invite by the guild's auid, record the inviter in local
        /// ignore storage, then send a server-side ignore that uses the guild name as the reason.
        /// </summary>
        public void IgnoreGuild(GuildInvite invite)
        {
            DeclineGuild(invite);
            AddToIgnoreListStorage(invite.person_uid, invite.nickName);
            AddIgnore(invite.person_uid, invite.guildName);
        }

        public void PromoteToOfficer(GuildMember member)
        {
            ActionManager.PromoteToOfficer(member.Person);
        }

        public void DemoteToMember(GuildMember member)
        {
            ActionManager.DemoteToMember(member.Person);
        }

        public void ChangeGuildOwner(GuildMember member)
        {
            ActionManager.ChangeGuildOwner(member.Person);
        }

        public void GuildMessage(string msg)
        {
            ActionManager.GuildMessage(msg);
        }

        public void GuildKick(GuildMember member)
        {
            ActionManager.GuildKick(member.Person);
        }

        public void InvestResources(ResourceTable res)
        {
            ActionManager.GuildInvestResources(res);
        }

        public void AddGuildTalent(Talent talent)
        {
        }

        public void TakeGuildTalent(GuildTalent talent)
        {
        }

        public void ReturnGuildTalent(GuildTalent talent)
        {
            
        }

        public void StartGuildPremium()
        {
            ActionManager.StartGuildPremium();
        }

        public void BuySteamItem(int itemId, FullRequestResponseDelegate callback)
        {
            ActionManager.BuySteamItem(itemId, callback);
        }

        public void ConfirmSteamItem(ulong orderId, bool authorized, FullRequestResponseDelegate callback)
        {
            ActionManager.ConfirmSteamItem(orderId, authorized, callback);
        }

        public void UpdateSteamDLC(string dlcId)
        {
            ActionManager.UpdateDLC(dlcId);
        }

        public void BuyGarrezaItem(int itemId, FullRequestResponseDelegate callback)
        {
            ActionManager.BuyGarrezaItem(itemId, callback);
        }

        public void ConfirmGarrezaItem(ulong orderId, bool authorized, FullRequestResponseDelegate callback)
        {
            //Do nothing, Garreza not supported this function
        }

        /// <summary>
        /// Set once by the constructor; the object holds no other state.
        /// </summary>
        ILogicValidator _validator;
    }
}

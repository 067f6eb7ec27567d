/*
 * Wraps each player command in a method that names the command and hands its arguments to Call as
 * alternating key and value pairs, then returns the Request that Call gives back. Model objects
 * such as Construction, Hero, Talent and Friend are reduced here to their Id or person_uid, so
 * only ids travel with the request. Callbacks come in two forms: a FullRequestResponseDelegate
 * goes straight to Call, while a RequestResponseDelegate or GuildResponseDelegate is first passed
 * through Full. Overloads without a callback pass null. UpdateMatchStatus alone skips Call and
 * builds its Request directly for Send.
 */
using System.Collections.Generic;
using ModelData;

namespace Lobby.GameServer
{
    /// <summary>
    /// The player's actions, each a request named as its method, with the ids of the model objects
    /// it names. The answers change the model.
    /// </summary>
    public partial class ActionManager
    {
        #region Account

        /// <summary>
        /// Passes a null callback, so the returned Request is the caller's only handle on this
        /// call.
        /// </summary>
        public Request ChangeNickname(string nickname)
        {
            return ChangeNickname(nickname, null);
        }

        /// <summary>
        /// The paid change of the nickname.
        /// </summary>
        public Request ChangeNickname(string nickname, FullRequestResponseDelegate callback)
        {
            // The full delegate goes to Call unchanged, unlike ChangeFraction and ResetAccount,
            // whose simpler delegate is wrapped by Full first.
            return Call("ChangeNickname", callback, "nickname", nickname);
        }

        public Request ChangeFraction()
        {
            // A null here reaches Full as well, since the wrapping below does not check for null
            // before calling Full.
            return ChangeFraction(null);
        }

        public Request ChangeFraction(RequestResponseDelegate callback)
        {
            // The command has no arguments besides the callback, so the pair list after it is
            // empty.
            return Call("ChangeFraction", Full(callback));
        }

        public Request ResetAccount()
        {
            return ResetAccount(null);
        }

        public Request ResetAccount(RequestResponseDelegate callback)
        {
            return Call("ResetAccount", Full(callback));
        }

        /// <summary>
        /// The lord takes the rewards of the level he reached.
        /// </summary>
        public Request TakeLordLevelRewards(int level)
        {
            return Call("TakeLordLevelRewards", null, "level", level);
        }

        /// <summary>
        /// Both overloads send the same command name; this one leaves out the "type" pair entirely
        /// instead of sending a default value.
        /// </summary>
        public Request BuyPremiumAccount()
        {
            return Call("BuyPremiumAccount", null);
        }

        public Request BuyPremiumAccount(int type)
        {
            // With a type, the same command goes out with a single "type" pair.
            return Call("BuyPremiumAccount", null, "type", type);
        }

        public Request MarkEventViewed(string persistentId)
        {
            return Call("MarkEventViewed", null, "persistentId", persistentId);
        }

        /// <summary>
        /// The bool goes as a value of its own under "onlyGuard"; SetManoeuvre below follows the
        /// same pattern with "manoeuvre".
        /// </summary>
        public Request SetOnlyGuard(bool onlyGuard)
        {
            return Call("SetOnlyGuard", null, "onlyGuard", onlyGuard);
        }

        public Request SetManoeuvre(bool manoeuvre)
        {
            return Call("SetManoeuvre", null, "manoeuvre", manoeuvre);
        }

        public Request CreateComplaint(long toAuid, int category, string text, string log)
        {
            // The key is written "toauid" in lower case; the key strings, not the parameter names,
            // are what Call receives, so the two casings do not have to match.
            return Call("CreateComplaint", null, "toauid", toAuid, "category", category, "text", text, "log", log);
        }

        /// <summary>
        /// type 1 pays gold, 2 silver.
        /// </summary>
        public Request BuyTournamentTicket(int type)
        {
            return Call("BuyTournamentTicket", null, "type", type);
        }

        /// <summary>
        /// Both values go as given, the alias under "alias" and the duration under "duration".
        /// </summary>
        public Request RefreshPingResultsRequest(string alias, int duration)
        {
            return Call("RefreshPingResultsRequest", null, "alias", alias, "duration", duration);
        }

        #endregion

        #region Purchases

        public Request BuySteamItem(int itemId, FullRequestResponseDelegate callback)
        {
            // Purchases that take a callback pass it straight to Call without Full, so the caller
            // receives the full response.
            return Call("BuySteamItem", callback, "itemId", itemId);
        }

        public Request ConfirmSteamItem(ulong orderId, bool authorized, FullRequestResponseDelegate callback)
        {
            // orderId is a ulong, the only unsigned argument in this class, and is handed to Call
            // without conversion.
            return Call("ConfirmSteamItem", callback, "orderId", orderId, "authorized", authorized);
        }

        public Request UpdateDLC(string dlcId)
        {
            return Call("UpdateDLC", null, "dlcId", dlcId);
        }

        public Request BuyGarrezaItem(int itemId, FullRequestResponseDelegate callback)
        {
            // The same shape as BuySteamItem: one "itemId" pair plus a full callback.
            return Call("BuyGarrezaItem", callback, "itemId", itemId);
        }

        #endregion

        #region Buildings

        public Request BuildingPlace(int persistentId, int x, int y, int pitch)
        {
            // A new building is named by its persistentId, while every later building action names
            // an existing Construction by its Id; x, y and pitch are sent exactly as given.
            return Call("BuildingPlace", null, "persistentId", persistentId, "x", x, "y", y, "pitch", pitch);
        }

        public Request BuildingRemove(Construction construction)
        {
            // construction.Id is read before Call runs, so a null construction throws
            // NullReferenceException here. The same holds for every method below that dereferences
            // a Hero, Construction, Talent or Friend.
            return Call("BuildingRemove", null, "constructionId", construction.Id);
        }

        public Request MoveToPocket(Construction construction)
        {
            return Call("MoveToPocket", null, "constructionId", construction.Id);
        }

        public Request MoveFromPocket(Construction construction, int x, int y, int pitch)
        {
            // Sends the same x, y and pitch pairs as BuildingPlace, but names a construction that
            // already exists instead of a persistentId.
            return Call("MoveFromPocket", null, "constructionId", construction.Id, "x", x, "y", y, "pitch", pitch);
        }

        public Request UpgradeBuilding(Construction construction)
        {
            return Call("UpgradeBuilding", null, "constructionId", construction.Id);
        }

        public Request Expansion()
        {
            // Sends no arguments at all.
            return Call("Expansion", null);
        }

        public Request PlaceHeroToBuilding(Hero hero, Construction construction)
        {
            // Both objects are reduced to ids. The pairs go out in the order written here:
            // "heroId" first, then "constructionId".
            return Call("PlaceHeroToBuilding", null, "heroId", hero.Id, "constructionId", construction.Id);
        }

        public Request RemoveHeroFromBuilding(Hero hero, Construction construction)
        {
            return Call("RemoveHeroFromBuilding", null, "heroId", hero.Id, "constructionId", construction.Id);
        }

        public Request PlaceFriendToBuilding(Construction construction, long friendUid)
        {
            // The friend is named by a raw long uid, not a model object, so only the construction
            // can cause a null dereference here.
            return Call("PlaceFriendToBuilding", null, "constructionId", construction.Id, "friendUid", friendUid);
        }

        public Request RemoveFriendFromBuilding(Construction construction, long friendUid)
        {
            return Call("RemoveFriendFromBuilding", null, "constructionId", construction.Id, "friendUid", friendUid);
        }

        public Request StartProduction(Construction construction, int cycle, int customValue)
        {
            // cycle and customValue are forwarded unchanged, with no range check at this layer.
            return Call("StartProduction", null, "constructionId", construction.Id, "cycle", cycle, "customValue", customValue);
        }

        public Request StopProduction(Construction construction)
        {
            return Call("StopProduction", null, "constructionId", construction.Id);
        }

        public Request CollectProductionResults(Construction construction)
        {
            return Call("CollectProductionResults", null, "constructionId", construction.Id);
        }

        public Request BuyCycle(Construction construction, RequestResponseDelegate callback)
        {
            // This is the only building request that takes a callback; it is the simpler delegate,
            // so it goes through Full before reaching Call.
            return Call("BuyCycle", Full(callback), "constructionId", construction.Id);
        }

        public Request CollectTalent(Construction construction)
        {
            return Call("CollectTalent", null, "constructionId", construction.Id);
        }

        #endregion

        #region Heroes and talents

        public Request BuyHero(int persistentId)
        {
            // BuyHero and BuyHeroGold send the same single "persistentId" pair and differ only in
            // the command name.
            return Call("BuyHero", null, "persistentId", persistentId);
        }

        public Request BuyHeroGold(int persistentId)
        {
            return Call("BuyHeroGold", null, "persistentId", persistentId);
        }

        public Request BuySpecialHero()
        {
            // Takes no id, unlike the other hero purchases.
            return Call("BuySpecialHero", null);
        }

        public Request HireHero(int persistentId)
        {
            return Call("HireHero", null, "persistentId", persistentId);
        }

        public Request IncreaseStat(Hero hero, HeroStat stat, int value)
        {
            // The stat is sent as its enum name through ToString, so renaming a HeroStat member
            // changes the string that goes out, even though the call site stays the same.
            return Call("IncreaseStat", null, "heroId", hero.Id, "stat", stat.ToString(), "value", value);
        }

        public Request ResetHeroStats(Hero hero)
        {
            return Call("ResetHeroStats", null, "heroId", hero.Id);
        }

        public Request BuySkin(int persistentId)
        {
            return Call("BuySkin", null, "persistentId", persistentId);
        }

        /// <summary>
        /// skinId 0 puts the hero back in its own look.
        /// </summary>
        public Request SelectSkin(Hero hero, long skinId)
        {
            // skinId is a long sent under "skinId", while BuySkin takes an int persistentId, so
            // the two values go out under different keys.
            return Call("SelectSkin", null, "heroId", hero.Id, "skinId", skinId);
        }

        public Request MoveItemFromUserInventoryToTalentSet(Hero hero, long talentId, int position, long swaptTalentId, bool useLamp)
        {
            // The fourth argument goes out under the key "swapTalentId". useLamp travels as a bool
            // next to it.
            return Call("MoveItemFromUserInventoryToTalentSet", null, "heroId", hero.Id, "talentId", talentId, "position", position,
                "swapTalentId", swaptTalentId, "useLamp", useLamp);
        }

        public Request MoveItemFromTalentSetToUserInventory(Hero hero, long talentId, int position)
        {
            // Sends the position together with the talent id, so a slot and its occupant are both
            // named.
            return Call("MoveItemFromTalentSetToUserInventory", null, "heroId", hero.Id, "talentId", talentId, "position", position);
        }

        public Request SwapItemsInTalentSet(Hero hero, int position, long talentId, int position2, long talent2Id)
        {
            // Both slots go in one request as two position and talent pairs, "position"/"talentId"
            // and "position2"/"talent2Id".
            return Call("SwapItemsInTalentSet", null, "heroId", hero.Id, "position", position, "talentId", talentId,
                "position2", position2, "talent2Id", talent2Id);
        }

        public Request ChangeTalentSetItemActionBarIndex(Hero hero, int actionBarIndex, int position, long talentId, int persistentId)
        {
            // Sends five pairs, pairing the talent's long id with an int persistentId.
            return Call("ChangeTalentSetItemActionBarIndex", null, "heroId", hero.Id, "actionBarIndex", actionBarIndex,
                "position", position, "talentId", talentId, "persistentId", persistentId);
        }

        public Request RemoveTalents(List<Talent> talents)
        {
            // Ids turns the list into one List<long>, sent as a single value under "talentIds". An
            // empty list sends an empty id list, and a null list throws before Call runs.
            return Call("RemoveTalents", null, "talentIds", Ids(talents));
        }

        public Request ResetNewTalentsRequest()
        {
            return Call("ResetNewTalentsRequest", null);
        }

        public Request MergeTalents(Talent target, List<Talent> sources)
        {
            // The target goes alone under "talentId" and the sources as one id list. For example,
            // target 5 with sources 7 and 9 sends talentId 5 and sourceIds [7, 9].
            return Call("MergeTalents", null, "talentId", target.Id, "sourceIds", Ids(sources));
        }

        public Request ClearItemSoulbound(Talent talent, bool useLamp)
        {
            // The same "useLamp" flag appears in MoveItemFromUserInventoryToTalentSet.
            return Call("ClearItemSoulbound", null, "talentId", talent.Id, "useLamp", useLamp);
        }

        #endregion

        #region Party and matchmaking

        public Request StartMatch(CastleTypes.AdvMapDescription map, Hero hero, bool ownHeroes, bool withBots)
        {
            // The map is sent through its lower-case persistentId field and the hero through Id,
            // so both arguments must be non-null.
            return Call("StartMatch", null, "map", map.persistentId, "heroId", hero.Id, "ownHeroes", ownHeroes, "withBots", withBots);
        }

        public Request AcceptMatch(string matchId)
        {
            // The match requests below name the match by its string matchId alone.
            return Call("AcceptMatch", null, "matchId", matchId);
        }

        public Request CancelMatch(string matchId, string info)
        {
            // info is forwarded next to the match id, with no check here that either string is
            // present.
            return Call("CancelMatch", null, "matchId", matchId, "info", info);
        }

        public Request LeaveMatch(string matchId)
        {
            return Call("LeaveMatch", null, "matchId", matchId);
        }

        public Request ReadyToPlayGuard(string matchId)
        {
            return Call("ReadyToPlayGuard", null, "matchId", matchId);
        }

        public Request ReconnectToMatch(string matchId)
        {
            return Call("ReconnectToMatch", null, "matchId", matchId);
        }

        /// <summary>
        /// Match "0" asks for the state of every session.
        /// </summary>
        public Request UpdateMatchStatus(string matchId, bool isWindowActive, bool isDeviceActive)
        {
            // Built directly rather than through Call. The Request is created with _prettyJson,
            // filled by chained Add calls, then passed to Send with
            // SynchronizationState.Synchronized and a null callback. Its keys, windowActive and
            // deviceActive, are shorter than the parameter names.
            return Send(new Request("UpdateMatchStatus", _prettyJson).Add("matchId", matchId).Add("windowActive", isWindowActive)
                .Add("deviceActive", isDeviceActive), SynchronizationState.Synchronized, null);
        }

        public Request StartSpectate(string nickname)
        {
            return Call("StartSpectate", null, "nickname", nickname);
        }

        public Request StartPartyMatchmaking(long ownerUid)
        {
            // Party requests name the party by its owner's uid. Where another player is acted on,
            // that player goes as a separate pair, as memberUid in KickPlayerFromParty.
            return Call("StartPartyMatchmaking", null, "ownerUid", ownerUid);
        }

        public Request DisbandFromParty(long ownerUid)
        {
            return Call("DisbandFromParty", null, "ownerUid", ownerUid);
        }

        public Request KickPlayerFromParty(long ownerUid, long memberUid)
        {
            return Call("KickPlayerFromParty", null, "ownerUid", ownerUid, "memberUid", memberUid);
        }

        public Request PickHeroForParty(long ownerUid, Hero hero, bool guardParty)
        {
            // guardParty goes as a bool next to the owner and hero ids.
            return Call("PickHeroForParty", null, "ownerUid", ownerUid, "heroId", hero.Id, "guardParty", guardParty);
        }

        public Request UnpickHero(long ownerUid)
        {
            return Call("UnpickHero", null, "ownerUid", ownerUid);
        }

        /// <summary>
        /// An empty map id keeps the map; a null withBots keeps the bots setting.
        /// </summary>
        public Request ChangeMapForParty(string mapId, bool? withBots)
        {
            // withBots is a bool?, so a null reaches Call as a null value rather than as false.
            return Call("ChangeMapForParty", null, "mapId", mapId, "withBots", withBots);
        }

        public Request AcceptParty(long uid)
        {
            return Call("AcceptParty", null, "uid", uid);
        }

        public Request DeclineParty(long uid)
        {
            return Call("DeclineParty", null, "uid", uid);
        }

        public Request InviteFriendToMatch(long uid, bool enemy, string mapId, bool withBots)
        {
            // Unlike ChangeMapForParty, withBots here is a plain bool, so an invite always carries
            // a true or false value.
            return Call("InviteFriendToMatch", null, "uid", uid, "enemy", enemy, "mapId", mapId, "withBots", withBots);
        }

        #endregion

        #region Friends

        public Request AddFriend(string nickname)
        {
            // AddFriend and SearchFriend name the other player by nickname, while the requests
            // below use a numeric uid.
            return Call("AddFriend", null, "nickname", nickname);
        }

        public Request SearchFriend(string nickname)
        {
            return Call("SearchFriend", null, "nickname", nickname);
        }

        public Request InviteFriend(long uid)
        {
            return Call("InviteFriend", null, "uid", uid);
        }

        public Request AcceptFriend(SimpleFriend person)
        {
            // The SimpleFriend is unwrapped to person_uid and sent as "uid", the same key the
            // uid-based friend requests use.
            return Call("AcceptFriend", null, "uid", person.person_uid);
        }

        public Request DeclineFriend(SimpleFriend person)
        {
            return Call("DeclineFriend", null, "uid", person.person_uid);
        }

        public Request RemoveFriend(long uid)
        {
            return Call("RemoveFriend", null, "uid", uid);
        }

        public Request AddFriendToFavorites(long uid)
        {
            return Call("AddFriendToFavorites", null, "uid", uid);
        }

        public Request RemoveFriendFromFavorites(long uid)
        {
            return Call("RemoveFriendFromFavorites", null, "uid", uid);
        }

        public Request AddIgnore(long uid, string reason)
        {
            // reason goes as given next to the uid.
            return Call("AddIgnore", null, "uid", uid, "reason", reason);
        }

        public Request RemoveIgnore(long uid)
        {
            return Call("RemoveIgnore", null, "uid", uid);
        }

        #endregion

        #region Guild

        public Request CreateGuild(string fullName, string shortName, GuildResponseDelegate callback)
        {
            // GuildResponseDelegate callbacks pass through Full like the simpler delegate, and a
            // null callback is passed to Full as well.
            return Call("CreateGuild", Full(callback), "fullName", fullName, "shortName", shortName);
        }

        public Request RenameGuild(string fullName, string shortName, GuildResponseDelegate callback)
        {
            return Call("RenameGuild", Full(callback), "fullName", fullName, "shortName", shortName);
        }

        public Request AcceptGuild(long guildAuid, GuildResponseDelegate callback)
        {
            return Call("AcceptGuild", Full(callback), "guildAuid", guildAuid);
        }

        public Request DeclineGuild(long guildAuid)
        {
            // Declining takes no callback, unlike accepting.
            return Call("DeclineGuild", null, "guildAuid", guildAuid);
        }

        public Request LeaveGuild()
        {
            return Call("LeaveGuild", null);
        }

        public Request DestroyGuild()
        {
            return Call("DestroyGuild", null);
        }

        public Request InviteToGuildByNick(string nickname)
        {
            // Guild invites name the player by nickname here and by uid in InviteToGuildByAuid.
            return Call("InviteToGuildByNick", null, "nickname", nickname);
        }

        public Request InviteToGuildByAuid(long uid)
        {
            return Call("InviteToGuildByAuid", null, "uid", uid);
        }

        public Request PromoteToOfficer(Friend person)
        {
            // Each Friend overload only reads person_uid and calls its long overload, so both
            // paths send an identical request.
            return PromoteToOfficer(person.person_uid);
        }

        public Request PromoteToOfficer(long uid)
        {
            return Call("PromoteToOfficer", null, "uid", uid);
        }

        public Request DemoteToMember(Friend person)
        {
            // Same unwrapping as PromoteToOfficer, but sends "DemoteToMember".
            return DemoteToMember(person.person_uid);
        }

        public Request DemoteToMember(long uid)
        {
            return Call("DemoteToMember", null, "uid", uid);
        }

        public Request ChangeGuildOwner(Friend person)
        {
            return ChangeGuildOwner(person.person_uid);
        }

        public Request ChangeGuildOwner(long uid)
        {
            // ChangeGuildOwner sends the new owner's uid under "uid".
            return Call("ChangeGuildOwner", null, "uid", uid);
        }

        public Request GuildKick(Friend person)
        {
            return GuildKick(person.person_uid);
        }

        public Request GuildKick(long uid)
        {
            // GuildKick sends the kicked player's uid under "uid".
            return Call("GuildKick", null, "uid", uid);
        }

        public Request GuildMessage(string message)
        {
            // The message text is forwarded unchanged.
            return Call("GuildMessage", null, "message", message);
        }

        public Request StartGuildPremium()
        {
            return Call("StartGuildPremium", null);
        }

        public Request GuildInvestResources(ResourceTable resources)
        {
            // All ten ResourceTable amounts are sent under their own capitalised keys, zeros
            // included. A field added to ResourceTable is not sent unless a matching pair is added
            // here.
            return Call("GuildInvestResources", null, "Silver", resources.Silver, "Gold", resources.Gold,
                "Resource1", resources.Resource1, "Resource2", resources.Resource2, "Resource3", resources.Resource3,
                "Resource4", resources.Resource4, "Resource5", resources.Resource5, "Resource6", resources.Resource6,
                "ResourceUpgradePoint", resources.ResourceUpgradePoint, "ResourceMagicEssence", resources.ResourceMagicEssence);
        }

        #endregion

        #region Debug (console)

        public Request FinishProduction(int constructionId)
        {
            // Takes the construction id as a plain int, not a Construction, so no model object is
            // needed.
            return Call("FinishProduction", null, "constructionId", constructionId);
        }

        public Request ChangeLastLogin()
        {
            return Call("ChangeLastLogin", null);
        }

        public Request ChangePAEnd(int seconds)
        {
            // The seconds value goes as given under "seconds".
            return Call("ChangePAEnd", null, "seconds", seconds);
        }

        public Request DecreaseEnergy(Hero hero, int energy)
        {
            // Like the other hero debug commands below, this one reads hero.Id, so the hero must
            // be non-null.
            return Call("DecreaseEnergy", null, "heroId", hero.Id, "energy", energy);
        }

        public Request IncreaseBuildingLvl(Construction construction, int levels)
        {
            return Call("IncreaseBuildingLvl", null, "constructionId", construction.Id, "levels", levels);
        }

        public Request AddToPocket(int persistentId, int quantity)
        {
            // Names an item type by persistentId together with a count under "quantity".
            return Call("AddToPocket", null, "persistentId", persistentId, "quantity", quantity);
        }

        public Request AddQuest(int persistentId)
        {
            return Call("AddQuest", null, "persistentId", persistentId);
        }

        public Request CompleteAllObjectives()
        {
            return Call("CompleteAllObjectives", null);
        }

        public Request SetGuard(Hero hero, int guard)
        {
            return Call("SetGuard", null, "heroId", hero.Id, "guard", guard);
        }

        public Request AddFakeFriends()
        {
            return Call("AddFakeFriends", null);
        }

        public Request SetLampLastDropTime(int shiftSeconds)
        {
            // The seconds go out under the key "shift", as they do in SetLastPaymentAction.
            return Call("SetLampLastDropTime", null, "shift", shiftSeconds);
        }

        public Request SetNewStatus(Talent talent)
        {
            return Call("SetNewStatus", null, "talentId", talent.Id);
        }

        public Request AddTalent(int persistentId)
        {
            return Call("AddTalent", null, "persistentId", persistentId);
        }

        public Request UpgradeTalent(Talent talent, int points)
        {
            // Sends the talent id with a point count under "points".
            return Call("UpgradeTalent", null, "talentId", talent.Id, "points", points);
        }

        public Request ClearSoulbound()
        {
            return Call("ClearSoulbound", null);
        }

        public Request ResetCounters()
        {
            return Call("ResetCounters", null);
        }

        public Request ClearMm()
        {
            return Call("ClearMm", null);
        }

        public Request ChangeMap(string mapName)
        {
            // The map name goes out under the key "map".
            return Call("ChangeMap", null, "map", mapName);
        }

        public Request AddAllTalents()
        {
            return Call("AddAllTalents", null);
        }

        public Request BanAccount(int minutes, string reason)
        {
            // minutes and reason go as given under their own names.
            return Call("BanAccount", null, "minutes", minutes, "reason", reason);
        }

        public Request GiveFame(int fame)
        {
            return Call("GiveFame", null, "fame", fame);
        }

        public Request GiveResource(string resource, int amount)
        {
            // The resource is named by a string, unlike GuildInvestResources, which sends fixed
            // keys.
            return Call("GiveResource", null, "resource", resource, "amount", amount);
        }

        public Request GiveExperience(Hero hero, int experience)
        {
            return Call("GiveExperience", null, "heroId", hero.Id, "experience", experience);
        }

        public Request GiveRating(Hero hero, int rating)
        {
            return Call("GiveRating", null, "heroId", hero.Id, "rating", rating);
        }

        public Request GiveStatPoints(Hero hero, int amount)
        {
            return Call("GiveStatPoints", null, "heroId", hero.Id, "amount", amount);
        }

        public Request ResetStatPoints(Hero hero)
        {
            return Call("ResetStatPoints", null, "heroId", hero.Id);
        }

        public Request AddDodges(int dodges)
        {
            return Call("AddDodges", null, "dodges", dodges);
        }

        public Request Unretire()
        {
            return Call("Unretire", null);
        }

        public Request SetWins(float wins)
        {
            // wins is a float, the only float argument in this class.
            return Call("SetWins", null, "wins", wins);
        }

        public Request ClearFWOD()
        {
            return Call("ClearFWOD", null);
        }

        public Request GuildRecalc()
        {
            return Call("GuildRecalc", null);
        }

        public Request GiveAction(string action)
        {
            return Call("GiveAction", null, "action", action);
        }

        public Request SetLastPaymentAction(int shiftSeconds)
        {
            return Call("SetLastPaymentAction", null, "shift", shiftSeconds);
        }

        public Request TavernReroll()
        {
            return Call("TavernReroll", null);
        }

        public Request TavernReroll(int questLevel, int questIndex)
        {
            // The parameterless overload sends no pairs; this one sends questLevel as "level" and
            // questIndex as "index".
            return Call("TavernReroll", null, "level", questLevel, "index", questIndex);
        }

        public Request RegisterDLC(string dlcId)
        {
            return Call("RegisterDLC", null, "dlcId", dlcId);
        }

        public Request UnregisterDLC(string dlcId)
        {
            return Call("UnregisterDLC", null, "dlcId", dlcId);
        }

        /// <summary>
        /// Asks the server to answer with that error.
        /// </summary>
        public Request TestEC(int ec, string message, string args)
        {
            // All three values go as given under "ec", "message" and "args".
            return Call("TestEC", null, "ec", ec, "message", message, "args", args);
        }

        public Request ReserveAmount(int amount)
        {
            return Call("ReserveAmount", null, "amount", amount);
        }

        public Request ConfirmWriteOff(int reserveId)
        {
            // Takes a reserveId under "reserveId", while ReserveAmount, WriteOff and Replenish
            // each take an amount.
            return Call("ConfirmWriteOff", null, "reserveId", reserveId);
        }

        public Request WriteOff(int amount)
        {
            return Call("WriteOff", null, "amount", amount);
        }

        public Request Replenish(int amount)
        {
            return Call("Replenish", null, "amount", amount);
        }

        public Request ResetComplaints()
        {
            return Call("ResetComplaints", null);
        }

        public Request UpdateTournamentInfo(string type, int param)
        {
            // type is a string here, while the ticket purchase above takes an int type.
            return Call("UpdateTournamentInfo", null, "type", type, "param", param);
        }

        public Request ResetTournamentAccount()
        {
            return Call("ResetTournamentAccount", null);
        }

        #endregion

        private static List<long> Ids(List<Talent> talents)
        {
            // Uses List.ConvertAll to build a new List<long> of Id values in the same order as the
            // talents. An empty list gives an empty list, a null list throws, and a null element
            // throws when its Id is read.
            return talents.ConvertAll(talent => talent.Id);
        }
    }
}

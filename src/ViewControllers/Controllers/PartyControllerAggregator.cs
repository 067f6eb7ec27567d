/*
 * Mirrors the model's party and tambur data into the aggregated party views and turns screen
 * events into party and matchmaking requests. The constructor fills both views from the current
 * data before it subscribes to their change events, so the screens start with the present state
 * and each later change goes through the same fill path. FillParty matches a view list to the
 * model's members by account id. ShowInvites compares each invitation list with the previous one
 * kept in _invites. The outgoing handlers turn view objects into what the requests take: players
 * into account ids, maps into persistent ids looked up by caption, and heroes into the lord's
 * model heroes looked up by class.
 */
using System.Collections.Generic;
using CastleTypes;
using ModelData;
using ModelData.BasicTypes;
using ModelData.Influence2Logic;
using ViewControllers.Converters;
using ViewModel;
using ViewModel.Entities;
using ViewModel.Models;
using Friend = ViewModel.Entities.Friend;
using Hero = ViewModel.Entities.Hero;
using Map = ViewModel.Entities.Map;
using PartyMember = ViewModel.Entities.PartyMember;

namespace ViewControllers.Controllers
{
    /// <summary>
    /// The lord's party and the tambur (where the parties of a session meet to pick their heroes):
    /// shows each party's owner as the model has it, and sends the invitations, answers, kicks,
    /// map and hero picks and the start with the party that the screens ask for.
    /// </summary>
    public class PartyControllerAggregator
    {
        private readonly IComponentsAccessor _accessors;
        private readonly IPartyInfluence _partyInfluence;
        private readonly IMatchmakingInfluence _matchmakingInfluence;
        private readonly ObjectMapper<ModelData.Friend, Friend> _friendMapper;
        private readonly List<AdvMapDescription> _maps;
        private readonly PartyAggregatedModel _parties;
        private readonly FriendsViewModel _friends;
        private readonly IGameScreenDispatcher _dispatcher;
        private readonly MatchInfo _matchInfo;
        /// <summary>
        /// Account ids of the inviters in the last party update. ShowInvites replaces the list each
        /// time, so a new invitation can be told apart from one already shown.
        /// </summary>
        private readonly List<long> _invites = new List<long>();

        public PartyControllerAggregator(IComponentsAccessor accessors, IGameScreenDispatcher dispatcher, IPartyInfluence partyInfluence,
            IMatchmakingInfluence matchmakingInfluence, PlayerConverter playerConverter, ObjectMapper<ModelData.Hero, Hero> heroMapper,
            ObjectMapper<ModelData.Friend, Friend> friendMapper, List<AdvMapDescription> maps, ObjectMapper<AdvMapDescription, Map> mapMapper)
        {
            _accessors = accessors;
            _partyInfluence = partyInfluence;
            _matchmakingInfluence = matchmakingInfluence;
            _friendMapper = friendMapper;
            _maps = maps;
            _parties = dispatcher.ViewModels.AggregatedParty;
            _friends = dispatcher.ViewModels.Friends;
            _dispatcher = dispatcher;
            _matchInfo = dispatcher.ViewModels.MatchMaking.MatchInfo;

            // Filled before subscribing, so the views hold the present state even before any
            // change event arrives.
            OnPartyChanged(accessors.PartyData);
            OnTamburChanged(accessors.TamburData);
            accessors.PartyData.OnPropertiesChangeEvent += OnPartyChanged;
            accessors.TamburData.OnPropertiesChangeEvent += OnTamburChanged;

            dispatcher.PickHeroForParty += OnPickHeroForParty;
            dispatcher.TamburHeroSelected += OnTamburHeroSelected;
            dispatcher.TamburHeroReady += OnTamburHeroReady;
            dispatcher.PartyMemberKickRequest += OnPartyMemberKickRequest;
            dispatcher.ResponseToJoinParty += OnResponseToJoinParty;
            dispatcher.PickMapForParty += OnPickMapForParty;
            dispatcher.InviteFriendToParty += OnInviteFriendToParty;
            dispatcher.InviteFriendToPartyByIrcId += OnInviteFriendToPartyByIrcId;
            dispatcher.InviteFriendToEnemyParty += OnInviteFriendToEnemyParty;
            dispatcher.StartMatchmakingWithParty += OnStartMatchmakingWithParty;
        }

        /// <summary>
        /// Friends may be invited, to the lord's team or the enemy's, by a lord with no party or by
        /// the party's owner.
        /// </summary>
        private void OnPartyChanged(ModelDataObject party)
        {
            PartyData partyData = _accessors.PartyData;
            FillParty(_parties.Party, partyData);
            ShowInvites(partyData);
            // An owner of null counts as no party, as in FillParty, which shows an empty view in
            // that case.
            _friends.CanInviteToParty = partyData.party_uid == 0 || partyData.owner == null
                || partyData.owner.person.person_uid == _accessors.UserInfo.AUid;
            // The enemy-team flag follows the same rule, so the two flags are always equal.
            _friends.CanInviteToEnemyParty = _friends.CanInviteToParty;
        }

        private void OnTamburChanged(ModelDataObject tambur)
        {
            FillParty(_parties.Tambur, _accessors.TamburData);
            _matchInfo.MaxReadyPlayers = _accessors.TamburData.max_ready;
        }

        /// <summary>
        /// An invitation is shown once while the server holds it.
        /// </summary>
        private void ShowInvites(PartyData party)
        {
            var invites = new List<long>();
            if (party.invites != null)
            {
                foreach (ModelData.Friend inviter in party.invites)
                {
                    invites.Add(inviter.person_uid);
                    // This is checked against the previous list, not the one being built. With {5}
                    // before and {5, 7} now, only 7 is shown. If 5 later drops out and then
                    // returns, it is shown again.
                    if (!_invites.Contains(inviter.person_uid))
                        _dispatcher.InviteToParty(_friendMapper.Create(inviter));
                }
            }
            // This is replaced even when party.invites is null, so a missing list forgets every
            // invitation.
            _invites.Clear();
            _invites.AddRange(invites);
        }

        /// <summary>
        /// Without a party (party_uid 0) or its owner the view is empty; the owner leads the
        /// members. A member who stays is updated in place, one who left is removed and a newcomer
        /// added, so the screens hear of each.
        /// </summary>
        private void FillParty(PartyViewModel view, PartyData party)
        {
            var members = new List<ModelData.PartyMember>();
            if (party.party_uid != 0 && party.owner != null)
            {
                members.Add(party.owner);
                if (party.members != null)
                {
                    foreach (ModelData.PartyMember member in party.members)
                    {
                        // The owner may also appear among the members. Skipping his id keeps him
                        // once, in first place.
                        if (member.person.person_uid != party.owner.person.person_uid)
                            members.Add(member);
                    }
                }
            }
            // Iterates over a copy because Remove changes the view during the loop.
            foreach (PartyMember shown in new List<PartyMember>(view))
            {
                // Matched by account id, so a member whose data changed stays and keeps his view
                // object.
                if (!members.Exists(m => m.person.person_uid == shown.Player.UserId))
                    view.Remove(shown);
            }
            PartyMember owner = null;
            foreach (ModelData.PartyMember member in members)
            {
                PartyMember shown = view.GetById(member.person.person_uid);
                if (shown == null)
                {
                    shown = new PartyMember();
                    Fill(shown, member, party.party_uid);
                    view.Add(shown);
                }
                else
                {
                    Fill(shown, member, party.party_uid);
                }
                // The first member is party.owner, so Owner becomes his view. With an empty list
                // it stays null.
                if (owner == null)
                    owner = shown;
            }
            view.Owner = owner;
            view.EnemyReadyCounter = party.enemy_ready;
            // Set even when there is no party, from whatever ratings the model holds.
            view.RatingInterval = new RatingInterval(party.rating_min, party.rating_max);
        }

        private void Fill(PartyMember shown, ModelData.PartyMember member, long partyId)
        {
            // Player is replaced on every fill, while the PartyMember object itself is kept.
            shown.Player = _friendMapper.Create(member.person);
            shown.PartyID = partyId;
            shown.HeroClassId = member.hero;
            shown.HeroLevel = member.hero_level;
            shown.Force = member.force;
            shown.Raiting = member.raiting;
            // The model's numeric state is cast directly, so it must use MemberState's values.
            shown.MemberState = (MemberState)member.state;
            shown.EnemyToOwmer = member.enemy;
        }

        private void OnPickHeroForParty(Hero hero)
        {
            // False marks a pick for the lord's party; OnTamburHeroSelected sends the same request
            // with true. A hero not found among the lord's heroes is passed on as null.
            _partyInfluence.PickHeroForParty(FindHero(hero), false);
        }

        private void OnTamburHeroSelected(Hero hero)
        {
            _partyInfluence.PickHeroForParty(FindHero(hero), true);
        }

        private void OnTamburHeroReady(Hero hero)
        {
            // The hero is not sent; the request only marks the lord as ready.
            _partyInfluence.ReadyToPlayGuard();
        }

        /// <summary>
        /// The server knows the member by his account id.
        /// </summary>
        private void OnPartyMemberKickRequest(Player player)
        {
            var member = new ModelData.PartyMember();
            // Only the account id is filled in the member that is sent.
            member.person.person_uid = player.UserId;
            _partyInfluence.KickPartyMember(member);
        }

        private void OnResponseToJoinParty(Player inviter, bool response)
        {
            _partyInfluence.RespondToJoinParty(inviter.UserId, response);
        }

        /// <summary>
        /// With no map chosen only the bots setting is sent.
        /// </summary>
        private void OnPickMapForParty(Map map, bool playWithBots)
        {
            if (map == null)
                _partyInfluence.ChangeMapForParty(playWithBots);
            else
                _partyInfluence.ChangeMapForParty(MapId(map), playWithBots);
        }

        private void OnInviteFriendToParty(Player player, Map map, bool playWithBots)
        {
            // With no map, MapId gives an empty string, so the invitation names no map.
            _partyInfluence.InviteFriendToMatch(player.UserId, MapId(map), playWithBots);
        }

        /// <summary>
        /// A chat id that is not a player's is dropped.
        /// </summary>
        private void OnInviteFriendToPartyByIrcId(string ircId, Map map, bool playWithBots)
        {
            long userId;
            // The handler sends nothing when the chat id does not convert to an account id.
            if (ChatClient.ChatClient.TryFromIrcId(ircId, out userId))
                _partyInfluence.InviteFriendToMatch(userId, MapId(map), playWithBots);
        }

        private void OnInviteFriendToEnemyParty(Player player, Map map, bool playWithBots)
        {
            _partyInfluence.InviteFriendToEnemyParty(player.UserId, MapId(map), playWithBots);
        }

        private void OnStartMatchmakingWithParty()
        {
            _matchmakingInfluence.StartMathcmakingWithParty();
        }

        /// <summary>
        /// The map's persistentId; empty when no map is chosen.
        /// </summary>
        private string MapId(Map map)
        {
            if (map == null)
                return string.Empty;
            // Maps are matched by caption against the shown name, and the first match wins.
            return _maps.Find(d => d.caption == map.Name).persistentId;
        }

        /// <summary>
        /// The lord's hero of the class shown.
        /// </summary>
        private ModelData.Hero FindHero(Hero hero)
        {
            // The view's ClassId is compared with each model hero's PersistentId. The first match
            // wins.
            foreach (ModelData.Hero modelHero in _accessors.ModelData.Heroes)
            {
                if (modelHero.PersistentId == hero.ClassId)
                    return modelHero;
            }
            return null;
        }
    }
}

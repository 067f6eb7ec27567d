/*
 * Mirrors the provider's friends and friendship requests as view objects, each kept in a
 * view-to-model dictionary. The friends panel's requests are routed back through these
 * dictionaries to the friends influence. Views are always marked with the Friends relation, and
 * requests from players on the ignore list are never added. Asking for friendship and searching a
 * player's game need no lookup, so they pass straight to the influence.
 */
using System.Collections.Generic;
using ModelData;
using ModelData.Influence2Logic;
using ViewControllers.EventProviders;
using ViewModel;
using ViewModel.Entities;
using ViewModel.Entities.Friends;
using ViewModel.Models;
using Friend = ModelData.Friend;

namespace ViewControllers.Controllers
{
    /// <summary>
    /// Keeps the friends list in step with the lord's friends, and sends what the friends panel
    /// asks: favourites, removal, friendship requests and the answers to them, and watching a
    /// player's game.
    /// </summary>
    public class FriendsController
    {
        private readonly ObjectMapper<Friend, ViewModel.Entities.Friend> _friendMapper;
        private readonly ObjectMapper<SimpleFriend, PendingInvite> _inviteMapper;
        private readonly IIgnoreListStorage _ignoreListStorage;
        private readonly FriendsViewModel _friends;
        private readonly Dictionary<ViewModel.Entities.Friend, Friend> _modelFriends = new Dictionary<ViewModel.Entities.Friend, Friend>();
        /// <summary>
        /// Holds only the requests shown as pending invites; answers to any other invite are
        /// ignored.
        /// </summary>
        private readonly Dictionary<PendingInvite, SimpleFriend> _requests = new Dictionary<PendingInvite, SimpleFriend>();

        public FriendsController(FriendsDataProvider provider, IGameScreenDispatcher dispatcher, IFriendsInfluence influence,
            ObjectMapper<Friend, ViewModel.Entities.Friend> friendMapper, ObjectMapper<SimpleFriend, PendingInvite> pendingInviteMapper,
            IIgnoreListStorage ignoreListStorage)
        {
            _friendMapper = friendMapper;
            _inviteMapper = pendingInviteMapper;
            _ignoreListStorage = ignoreListStorage;
            _friends = dispatcher.ViewModels.Friends;

            // Existing friends and requests go through the same handlers as later ones, before the
            // events are attached.
            foreach (Friend friend in provider.Friends)
                OnFriendAdded(friend);
            provider.FriendAdded += OnFriendAdded;
            provider.FriendRemoved += OnFriendRemoved;
            provider.FriendChanged += OnFriendChanged;
            foreach (SimpleFriend request in provider.Requests)
                OnRequestAdded(request);
            provider.RequestAdded += OnRequestAdded;
            provider.RequestRemoved += OnRequestRemoved;

            dispatcher.AddToFavorites += f => CallWithFriend(f, influence.AddToFavorites);
            dispatcher.RemoveFromFavorites += f => CallWithFriend(f, influence.RemoveFromFavorites);
            dispatcher.RemoveFriend += f => CallWithFriend(f, influence.RemoveFriend);
            dispatcher.RequestFriendship += influence.AddFriend;
            dispatcher.AddNewFriend += ircId => OnAddNewFriend(ircId, influence);
            // The search result is dropped, and the panel's callback is called with no arguments.
            dispatcher.SearchForGameRequest += (nick, callBack) => influence.SearchGame(nick, args => callBack());
            dispatcher.AcceptPendingInvite += i => Answer(i, influence.AcceptFriend);
            dispatcher.DeclinePendingInvite += i => Answer(i, influence.DeclineFriend);
            dispatcher.IgnorePendingInvite += i => Answer(i, influence.DeclineIgnoreFriend);
        }

        /// <summary>
        /// The lord's friends are shown on the friends tab.
        /// </summary>
        private void OnFriendAdded(Friend friend)
        {
            ViewModel.Entities.Friend view = _friendMapper.Create(friend);
            view.RelationType = PlayerRelationType.Friends;
            _modelFriends.Add(view, friend);
            _friends.Add(view);
        }

        private void OnFriendRemoved(Friend friend)
        {
            ViewModel.Entities.Friend view = FindView(friend);
            if (view == null)
                return;
            _modelFriends.Remove(view);
            _friends.Remove(view);
        }

        private void OnFriendChanged(Friend friend)
        {
            ViewModel.Entities.Friend view = FindView(friend);
            if (view != null)
                _friendMapper.Fill(view, friend);
        }

        /// <summary>
        /// Requests of ignored players are not shown.
        /// </summary>
        private void OnRequestAdded(SimpleFriend request)
        {
            // The ignore list is checked only when a request arrives. An ignored request never
            // enters _requests, so its later removal finds nothing.
            if (_ignoreListStorage.IsIgnored(request.person_uid))
                return;
            PendingInvite invite = _inviteMapper.Create(request);
            _requests.Add(invite, request);
            _friends.PendingInvites.Add(invite);
        }

        private void OnRequestRemoved(SimpleFriend request)
        {
            // Removing inside the foreach works only because the loop returns at once afterwards.
            foreach (KeyValuePair<PendingInvite, SimpleFriend> pair in _requests)
            {
                if (pair.Value == request)
                {
                    _requests.Remove(pair.Key);
                    _friends.PendingInvites.Remove(pair.Key);
                    return;
                }
            }
        }

        private ViewModel.Entities.Friend FindView(Friend friend)
        {
            foreach (KeyValuePair<ViewModel.Entities.Friend, Friend> pair in _modelFriends)
            {
                if (pair.Value == friend)
                    return pair.Key;
            }
            return null;
        }

        private void CallWithFriend(ViewModel.Entities.Friend view, System.Action<Friend> action)
        {
            Friend friend;
            // A null view, or one not in the dictionary, is dropped without notice.
            if (view != null && _modelFriends.TryGetValue(view, out friend))
                action(friend);
        }

        /// <summary>
        /// The chat knows the player by his chat id, which holds his account id.
        /// </summary>
        private static void OnAddNewFriend(string ircId, IFriendsInfluence influence)
        {
            long auid;
            // An id that does not parse sends no invite.
            if (ChatClient.ChatClient.TryFromIrcId(ircId, out auid))
                influence.InviteFriend(auid);
        }

        private void Answer(PendingInvite invite, System.Action<SimpleFriend> action)
        {
            SimpleFriend request;
            // Accept, decline and ignore all pass on the model request kept for this invite.
            if (invite != null && _requests.TryGetValue(invite, out request))
                action(request);
        }
    }
}

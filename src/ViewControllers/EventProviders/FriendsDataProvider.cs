/*
 * Relays changes to the lord's friends and friendship requests as plain events for view code. The
 * constructor hooks the request set, the friend set and each friend already in it. Friends added
 * later are hooked on arrival and unhooked on removal, so a friend's property change raises
 * FriendChanged only while it is in the set. Friends and Requests hand out the model collections
 * themselves rather than copies.
 */
using System;
using System.Collections.Generic;
using ModelData;
using ModelData.BasicTypes;

namespace ViewControllers.EventProviders
{
    /// <summary>
    /// The lord's friends, with events when one comes, goes or changes, and the friendship
    /// requests sent to him.
    /// </summary>
    public class FriendsDataProvider
    {
        private readonly ModelData.ModelData _modelData;
        private readonly FriendsData _friendsData;

        public FriendsDataProvider(ModelData.ModelData modelData, FriendsData friendsData)
        {
            _modelData = modelData;
            _friendsData = friendsData;
            modelData.FriendRequests.OnAddEvent += OnRequestAdded;
            modelData.FriendRequests.OnRemoveEvent += OnRequestRemoved;
            // Friends present at construction raise no add event, so they must be hooked here.
            foreach (Friend friend in friendsData)
                friend.OnPropertiesChangeEvent += OnFriendChanged;
            friendsData.OnAddEvent += OnFriendAdded;
            friendsData.OnRemoveEvent += OnFriendRemoved;
        }

        public event Action<Friend> FriendAdded;

        public event Action<Friend> FriendRemoved;

        public event Action<Friend> FriendChanged;

        public event Action<SimpleFriend> RequestAdded;

        public event Action<SimpleFriend> RequestRemoved;

        public IEnumerable<Friend> Friends
        {
            get { return _friendsData; }
        }

        public IEnumerable<SimpleFriend> Requests
        {
            get { return _modelData.FriendRequests; }
        }

        private void OnFriendAdded(Set<Friend> friends, Friend friend)
        {
            friend.OnPropertiesChangeEvent += OnFriendChanged;
            if (FriendAdded != null)
                FriendAdded(friend);
        }

        private void OnFriendRemoved(Set<Friend> friends, Friend friend)
        {
            // Unhooking keeps a removed friend's later changes from raising FriendChanged.
            friend.OnPropertiesChangeEvent -= OnFriendChanged;
            if (FriendRemoved != null)
                FriendRemoved(friend);
        }

        private void OnRequestAdded(Set<SimpleFriend> requests, SimpleFriend request)
        {
            if (RequestAdded != null)
                RequestAdded(request);
        }

        private void OnRequestRemoved(Set<SimpleFriend> requests, SimpleFriend request)
        {
            if (RequestRemoved != null)
                RequestRemoved(request);
        }

        /// <summary>
        /// The cast holds because this handler is attached only to Friend objects.
        /// </summary>
        private void OnFriendChanged(ModelDataObject friend)
        {
            if (FriendChanged != null)
                FriendChanged((Friend)friend);
        }
    }
}

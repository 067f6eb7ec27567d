using System;
using ViewModel.Entities;
using ViewModel.Entities.Friends;
using ViewModel.Utils;

namespace ViewModel.Models
{
    /// <summary>
    /// The lord's friends in the order of <see cref="CompareFriends"/> (kept when a friend
    /// changes), the friendship requests and whether friends can be invited to a party.
    /// </summary>
    public class FriendsViewModel : OrderedCollection<Friend>
    {
        private bool _canInviteToParty;
        private bool _canInviteToEnemyParty;

        public FriendsViewModel()
            : base(CompareFriends)
        {
            PendingInvites = new NotifiesList<PendingInvite>();
            CollectionChanged += OnCollectionChanged;
        }

        /// <summary>
        /// Raised with a friend that changed.
        /// </summary>
        public event Action<Player> PlayerUpdated;

        /// <summary>
        /// Raised when <see cref="CanInviteToParty"/> or <see cref="CanInviteToEnemyParty"/>
        /// changed.
        /// </summary>
        public event Action CanInviteToPartyChanged;

        public NotifiesList<PendingInvite> PendingInvites { get; private set; }

        /// <summary>
        /// The lord's faction.
        /// </summary>
        public FractionType MyFraction { get; set; }

        public bool CanInviteToParty
        {
            get { return _canInviteToParty; }
            set
            {
                if (_canInviteToParty == value)
                    return;
                _canInviteToParty = value;
                EventHelper.Invoke(CanInviteToPartyChanged);
            }
        }

        public bool CanInviteToEnemyParty
        {
            get { return _canInviteToEnemyParty; }
            set
            {
                if (_canInviteToEnemyParty == value)
                    return;
                _canInviteToEnemyParty = value;
                EventHelper.Invoke(CanInviteToPartyChanged);
            }
        }

        /// <summary>
        /// Players online first, then by nickname.
        /// </summary>
        public static int CompareFriends(Player x, Player y)
        {
            if (x.IsOnline != y.IsOnline)
                return x.IsOnline ? -1 : 1;
            return string.Compare(x.NickName, y.NickName, StringComparison.CurrentCultureIgnoreCase);
        }

        private void OnCollectionChanged(object sender, OrderedCollectionChangedArgs<Friend> e)
        {
            switch (e.ChangedType)
            {
                case OrderedCollectionChangedType.Added:
                case OrderedCollectionChangedType.Refreshed:
                    foreach (Friend friend in e.Items)
                        friend.PlayerUpdated += OnPlayerUpdated;
                    break;
                case OrderedCollectionChangedType.Removed:
                case OrderedCollectionChangedType.Cleared:
                    foreach (Friend friend in e.Items)
                        friend.PlayerUpdated -= OnPlayerUpdated;
                    break;
            }
        }

        private void OnPlayerUpdated(Player player)
        {
            Resort();
            EventHelper.Invoke(PlayerUpdated, player);
        }
    }
}

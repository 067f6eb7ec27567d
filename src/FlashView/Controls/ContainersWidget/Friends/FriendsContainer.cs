/*
 * Shows the player's social lists as one horizontally scrolling strip of panel items, switched
 * between friends, favorites, guild members with guild invites, ignored players and pending
 * invites. Pooled controls cloned from bound templates are taken or released as view-model list
 * events arrive, while ignored-player controls are cloned and destroyed directly. Every change
 * ends in ArrangeControls, which hides all panel items, rebuilds _visibleItems for the current tab
 * and places them one OneStep apart from X = 0. Init subscribes all handlers and fixes the item
 * width, so no change reaches the panel before it runs. Friend avatars are filled lazily, only for
 * the window of items starting at AnchorIndex.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Flash;
using Flash.Controls;
using FlashView.DragNDrop;
using FlashView.Events.Guild;
using FlashView.Utils;
using FlashView.ViewEntities;
using CydeRa;
using UILocalization;
using ViewModel.Entities;
using ViewModel.Entities.Friends;
using ViewModel.Entities.Guild;
using ViewModel.Models;
using ViewModel.Utils;
using RelationId = ViewModel.Entities.PlayerRelationType;

// ReSharper disable ValueParameterNotUsed
// ReSharper disable LocalizableElement

namespace FlashView.Controls.ContainersWidget.Friends
{
	internal class FriendsContainer : NonTemlateBaseContainer
	{
		/// <summary>
		/// Template controls bound by name from the layout; Init hides them, and the pool factories
		/// and AddIgnoredPlayer clone them rather than showing them.
		/// </summary>
		[Bind("friendsInviteLeft")] private readonly FriendControl _friendControl = new FriendControl();
		[Bind("friendsInviteRight")] private readonly IgnoredPlayerControl _ignoredPlayer = new IgnoredPlayerControl();
		/// <summary>
		/// Public because other code reaches it; it is both the visible search control toggled by
		/// UpdateInviteVisibility and the template for _searchItemsPool.
		/// </summary>
		[Bind("friendsInviteStack")] public readonly SearchFriendsControl SearchFriendControl = new SearchFriendsControl();
		[Bind("friendsInviteList")] private readonly PendingInviteControl _templatePendingInvite = new PendingInviteControl();
		[Bind("friendsGuildList")] private readonly GuildMemberPanelItem _guildMemberControl = new GuildMemberPanelItem();
		[Bind("friendsGuildInvite")] private readonly GuildInvitePanelItem _guildInviteControl = new GuildInvitePanelItem();

		private readonly FriendsViewModel _friendsViewModel;
		private readonly LordViewModel _lordViewModel;
		private readonly IgnoredPlayersViewModel _ignoredPlayersViewModel;
		private readonly GuildViewModel _guildViewModel;
		private readonly PartyViewModel _partyViewModel;
		private readonly ICursorDescriptorFabric _cursorDescriptorFabric;

		/// <summary>
		/// Pools hand out controls through GetNew and take them back through ReleaseObject;
		/// handlers find a control by matching ViewModelItem by reference in ActiveItems, and
		/// ArrangeControls sorts and filters ActiveItems per tab.
		/// </summary>
		private readonly ObjectPool<FriendControl> _friendItemsPool;
		private readonly ObjectPool<SearchFriendsControl> _searchItemsPool;
		private readonly ObjectPool<PendingInviteControl> _pendingItemsPool;
		private readonly ObjectPool<GuildMemberPanelItem> _guildMemebersPool;
		private readonly ObjectPool<GuildInvitePanelItem> _guildInvitesPool;

		/// <summary>
		/// Ignored-player controls are not pooled: each one is cloned on add and removed from the
		/// children and destroyed on remove.
		/// </summary>
		private readonly List<IgnoredPlayerControl> _ignoredControls = new List<IgnoredPlayerControl>();
		/// <summary>
		/// Items shown on the current tab in display order; a control's index here is its slot, and
		/// AnchorIndex, VisibleItemsCount and LoadFriendImages all index into this list.
		/// </summary>
		private readonly List<NonTemplateAnimatedPanelItem> _visibleItems = new List<NonTemplateAnimatedPanelItem>();

		/// <summary>
		/// Width of one slot, taken from the friend template in Init and returned by OneStep, so
		/// every tab uses the same spacing.
		/// </summary>
		private float _itemWidth;
		public float InitialStackStartPoint { get; private set; }
		/// <summary>
		/// Starts true; SetTab sets it false only for the Ignored tab.
		/// </summary>
		private bool _isInviteControlVisible = true;
		private FriendTabType _currentTabType;

		public bool IsInviteControlVisible
		{
			get { return _isInviteControlVisible; }
			// Setting the value reapplies the search control's visibility at once, so callers
			// never need a separate refresh.
			private set
			{
				_isInviteControlVisible = value;
				UpdateInviteVisibility();
			}
		}

		private IDropHighlight _overFriendHightlight;

		public IDropHighlight OverFriendHightlight
		{
			get { return _overFriendHightlight; }
			// Pushes the highlight to every active friend control; AddFriend copies the stored
			// value onto controls taken later, so all friend items share it.
			set
			{
				_overFriendHightlight = value;
				foreach (FriendControl item in _friendItemsPool.ActiveItems)
				{
					item.OverHightlight = value;
				}
			}
		}

		/// <summary>
		/// Only stores the view models and builds the pool factories; each factory clones its
		/// template, hides the clone, and for friend and guild-member items hands over the cursor
		/// fabric.
		/// </summary>
		public FriendsContainer(FriendsViewModel friendsViewModel, LordViewModel lordViewModel, IgnoredPlayersViewModel ignoredPlayersViewModel, GuildViewModel guildViewModel, PartyViewModel partyViewModel, ICursorDescriptorFabric cursorDescriptorFabric)
		{
			_friendsViewModel = friendsViewModel;
			_lordViewModel = lordViewModel;
			_ignoredPlayersViewModel = ignoredPlayersViewModel;
			_guildViewModel = guildViewModel;
			_partyViewModel = partyViewModel;
			_cursorDescriptorFabric = cursorDescriptorFabric;

			_friendItemsPool = new ObjectPool<FriendControl>(() =>
			{
				var item = DisplayObject.Instantiate(_friendControl);
				item.Visible = false;
				item.SetCursorDescriptorFabric(_cursorDescriptorFabric);
				return item;
			});

			_searchItemsPool = new ObjectPool<SearchFriendsControl>(() =>
			{
				var item = DisplayObject.Instantiate(SearchFriendControl);
				item.Visible = false;
				return item;
			});

			_pendingItemsPool = new ObjectPool<PendingInviteControl>(() =>
			{
				var item = DisplayObject.Instantiate(_templatePendingInvite);
				item.Visible = false;
				return item;
			});

			_guildMemebersPool = new ObjectPool<GuildMemberPanelItem>(() =>
			{
				var item = DisplayObject.Instantiate(_guildMemberControl);
				item.Visible = false;
				item.SetCursorDescriptorFabric(_cursorDescriptorFabric);
				return item;
			});
			_guildInvitesPool = new ObjectPool<GuildInvitePanelItem>(() =>
			{
				var item = DisplayObject.Instantiate(_guildInviteControl);
				item.Visible = false;
				return item;
			});
		}

		protected override void Init()
		{
			base.Init();

			// Keeps the base StackStartPoint as it is when Init runs, exposed read-only to other
			// code.
			InitialStackStartPoint = StackStartPoint;
			_friendControl.Visible = false;
			_ignoredPlayer.Visible = false;
			_templatePendingInvite.Visible = false;
			_guildMemberControl.Visible = false;
			_templatePendingInvite.Visible = false;
			_ignoredPlayer.X = 0;
			_friendControl.X = 0;
			_templatePendingInvite.X = 0;
			_guildMemberControl.X = 0;

			_itemWidth = _friendControl.Width - 1; // 1 is horizontal padding

			// ArrangeControls after subscribing builds the first layout for the starting tab.
			_friendsViewModel.CollectionChanged += OnFriendsChanged;
			_friendsViewModel.CollectionSorted += OnFriendsSorted;
			_friendsViewModel.CanInviteToPartyChanged += OnCanInviteChanged;
			_ignoredPlayersViewModel.ListChanged += OnIgnoredListChanged;
			_friendsViewModel.PendingInvites.ListChanged += OnPendingListChanged;
			_guildViewModel.Members.ListChanged += OnGuildMembersChanged;
			_guildViewModel.Invites.ListChanged += OnGuildInvitesChanged;
			ArrangeControls();
		}

		public override float OneStep
		{
			get { return _itemWidth; }
		}

		public override void ShowPanel(bool show)
		{
			base.ShowPanel(show);
			// The search control's visibility is Visible AND IsInviteControlVisible, so it must be
			// recomputed whenever the panel is shown or hidden.
			UpdateInviteVisibility();
		}

		private void UpdateInviteVisibility()
		{
			SearchFriendControl.Visible = Visible && IsInviteControlVisible;
		}

		private void OnPendingListChanged(object sender, NotifiesListChangedArgs<PendingInvite> evt)
		{
			// Add and full-change events create one control per entry of evt.Items; remove and
			// update events release only the control for the single evt.Item.
			switch (evt.ListChangedType)
			{
				case NotifiesListChangedType.ItemAdded:
				case NotifiesListChangedType.CollectionChanged:
					foreach (PendingInvite item in evt.Items)
					{
						AddPendingItem(item);
					}
					break;
				case NotifiesListChangedType.ItemRemoved:
				case NotifiesListChangedType.ItemUpdated:
					RemovePendingItem(evt.Item);
					break;
			}

			ArrangeControls();
		}

		private void AddPendingItem(PendingInvite item)
		{
			// The control stays hidden here; ArrangeControls shows and places it when the Invites
			// tab is active.
			PendingInviteControl control = _pendingItemsPool.GetNew();
			control.ViewModelItem = item;
			control.X = 0;
		}

		private void RemovePendingItem(PendingInvite item)
		{
			// An invite with no matching control is ignored.
			PendingInviteControl control = _pendingItemsPool.ActiveItems.FirstOrDefault(c => c.ViewModelItem == item);
			if (control == null)
				return;

			_pendingItemsPool.ReleaseObject(control);
			// Hidden and reset to X = 0 after release, so a reused control starts from the same
			// state as a fresh clone.
			control.Visible = false;
			control.X = 0;
		}

		private void OnIgnoredListChanged(object sender, NotifiesListChangedArgs<IgnoredPlayer> evt)
		{
			switch (evt.ListChangedType)
			{
				case NotifiesListChangedType.ItemAdded:
				case NotifiesListChangedType.CollectionChanged:
					// Unlike pending invites, both adding and removing walk every entry of
					// evt.Items.
					foreach (IgnoredPlayer item in evt.Items)
					{
						AddIgnoredPlayer(item);
					}
					break;
				case NotifiesListChangedType.ItemRemoved:
				case NotifiesListChangedType.ItemUpdated:
					foreach (IgnoredPlayer item in evt.Items)
					{
						RemoveIgnoredPlayer(item);
					}
					break;
			}

			ArrangeControls();
		}

		private void AddIgnoredPlayer(IgnoredPlayer item)
		{
			// An item already having a control is skipped, so a full-change event that resends
			// existing entries creates no twins.
			if (_ignoredControls.FirstOrDefault(pl => pl.ViewModelItem == item) != null)
				return;

			var ignoredPlayer = DisplayObject.Instantiate(_ignoredPlayer);
			ignoredPlayer.Visible = false;
			ignoredPlayer.X = 0;
			ignoredPlayer.Title = item.Nick;
			ignoredPlayer.ViewModelItem = item;

			_ignoredControls.Add(ignoredPlayer);
		}

		private void RemoveIgnoredPlayer(IgnoredPlayer item)
		{
			IgnoredPlayerControl ignoredPlayer = _ignoredControls.FirstOrDefault(c => c.ViewModelItem == item);
			if (ignoredPlayer == null)
				return;

			// Removed from the list, detached and destroyed, since nothing reuses ignored-player
			// controls.
			_ignoredControls.Remove(ignoredPlayer);
			RemoveChild(ignoredPlayer);
			ignoredPlayer.Destroy();
		}

		/// <summary>
		/// Re-evaluates party-invite eligibility on friend and guild-member items; invite and
		/// ignored items carry no invite button here.
		/// </summary>
		private void OnCanInviteChanged()
		{
			foreach (FriendControl control in _friendItemsPool.ActiveItems)
			{
				control.ButtonEnabled = CanInvite(control.ViewModelItem);
			}
			foreach (GuildMemberPanelItem control in _guildMemebersPool.ActiveItems)
			{
				control.ButtonEnabled = CanInvite(control.ViewModelItem.Player);
			}
		}

		private bool CanInvite(Player friend)
		{
			return PlayerUtils.CanInvite(friend, _friendsViewModel, _lordViewModel, _partyViewModel);
		}

		/// <summary>
		/// Inserted or full-change entries become controls; removed or cleared entries release
		/// theirs. After relayout and RescaleAndRefresh the anchor is clamped: with 10 visible
		/// items and StackCount 4 the last valid anchor is 6, so an anchor of 7 moves to 6; with 3
		/// items Math.Max keeps the limit at 0.
		/// </summary>
		private void OnFriendsChanged(object sender, OrderedCollectionChangedArgs<Friend> e)
		{
			switch (e.ChangedType)
			{
				case OrderedCollectionChangedType.ItemInserted:
				case OrderedCollectionChangedType.CollectionChanged:
					foreach (Friend item in e.Items)
					{
						AddFriend(item);
					}
					break;
				case OrderedCollectionChangedType.ItemRemoved:
				case OrderedCollectionChangedType.CollectionCleared:
					foreach (Friend item in e.Items)
					{
						RemoveFriend(item);
					}
					break;
			}

			ArrangeControls();
			RescaleAndRefresh();

			// Эта проверка нужна, потому что если в список друзей придёт новенький (онлайн) или удалится старенький (идущий), то происойдёт треп панели (сместится на 1 эл-т)
			int lastFirstPageAnchorIndex = Math.Max(0, _visibleItems.Count - StackCount);
			if (AnchorIndex > lastFirstPageAnchorIndex)
				MoveToIndex(lastFirstPageAnchorIndex, true);
		}

		private void AddFriend(Friend friend)
		{
			if (CLI.Assert(friend != null, "friend is null in AddFriend event"))
				return;

			// The local player never gets a control; IsAmI compares UserId.
			if (IsAmI(friend))
				return;

			FriendControl control = _friendItemsPool.GetNew();
			control.ViewModelItem = friend;
			control.GuildViewModel = _guildViewModel;
			control.LordViewModel = _lordViewModel;
			control.Party = _partyViewModel;
			control.Friends = _friendsViewModel;
			// Visibility is set for the current tab, though the next ArrangeControls decides it
			// again for all items.
			control.Visible = _currentTabType == FriendTabType.Friends;
			control.IsSelected = false;
			control.OverHightlight = _overFriendHightlight;
			control.PanelState = CurrentPanelState;

			FillFriendPanelItem(control, friend);

			// These per-friend subscriptions are undone in RemoveFriend, so each add must be
			// paired with a remove for the same Friend instance.
			friend.PlayerUpdated += UpdateFriend;
			friend.FavoritePropertyChanged += UpdateFavorite;
		}

		private void RemoveFriend(Friend friend)
		{
			if (IsAmI(friend))
				return;

			FriendControl control = _friendItemsPool.ActiveItems.FirstOrDefault(x => x.ViewModelItem == friend);
			if (control == null)
			{
				CLI.Warning("Friend not exist in FriendPanel");
				return;
			}

			// Unsubscribing before release keeps a reusable control from being refilled by this
			// friend's later updates.
			friend.PlayerUpdated -= UpdateFriend;
			friend.FavoritePropertyChanged -= UpdateFavorite;

			_friendItemsPool.ReleaseObject(control);
			control.Visible = false;
			control.X = 0;
		}

		/// <summary>
		/// Called by a friend's PlayerUpdated; the Player is matched by reference against each
		/// control's Friend, and the found control is refilled in place without relayout.
		/// </summary>
		private void UpdateFriend(Player friend)
		{
			FriendControl control = _friendItemsPool.ActiveItems.FirstOrDefault(x => x.ViewModelItem == friend);
			if (control == null)
			{
				CLI.Warning("Friend not exist in FriendPanel");
				return;
			}

			FillFriendPanelItem(control, friend);
		}

		/// <summary>
		/// The favorite flag only changes which items pass the Favorites filter, so relayout is
		/// needed only on that tab.
		/// </summary>
		private void UpdateFavorite(Friend friend)
		{
			if (_currentTabType != FriendTabType.Favorites)
				return;

			ArrangeControls();
		}

		private void OnGuildMembersChanged(object sender, NotifiesListChangedArgs<GuildMember> e)
		{
			switch (e.ListChangedType)
			{
				case NotifiesListChangedType.ItemAdded:
				case NotifiesListChangedType.CollectionChanged:
					foreach (GuildMember guildMember in e.Items)
					{
						OnGuildMemberAdded(guildMember);
					}
					break;
				case NotifiesListChangedType.ItemRemoved:
				case NotifiesListChangedType.ItemUpdated:
					foreach (GuildMember guildMember in e.Items)
					{
						OnGuildMemberRemoved(guildMember);
					}
					break;
			}

			ArrangeControls();
		}

		/// <summary>
		/// Same pattern as AddFriend: self is skipped, a pooled control is filled, and Changed is
		/// subscribed so OnGuildMemberUpdated can refill it.
		/// </summary>
		private void OnGuildMemberAdded(GuildMember guildMember)
		{
			if (CLI.Assert(guildMember != null, "guildMember is null in OnGuildMemberAdded event"))
				return;

			if (IsAmI(guildMember.Player))
				return;

			GuildMemberPanelItem control = _guildMemebersPool.GetNew();
			control.ViewModelItem = guildMember;
			control.Visible = _currentTabType == FriendTabType.GuildMembers;
			control.IsSelected = false;

			FillFriendPanelItem(control, guildMember.Player);

			guildMember.Changed += OnGuildMemberUpdated;
		}

		private void OnGuildMemberRemoved(GuildMember guildMember)
		{
			if (IsAmI(guildMember.Player))
				return;

			GuildMemberPanelItem control = _guildMemebersPool.ActiveItems.FirstOrDefault(x => x.ViewModelItem == guildMember);
			if (control == null)
			{
				CLI.Warning("GuildMember not exist in FriendPanel");
				return;
			}

			guildMember.Changed -= OnGuildMemberUpdated;

			_guildMemebersPool.ReleaseObject(control);
			control.Visible = false;
			control.X = 0;
		}

		private void OnGuildMemberUpdated(GuildMember guildMember)
		{
			GuildMemberPanelItem control = _guildMemebersPool.ActiveItems.FirstOrDefault(x => x.ViewModelItem == guildMember);
			if (control == null)
			{
				CLI.Warning("GuildMember not exist in FriendPanel");
				return;
			}

			FillFriendPanelItem(control, guildMember.Player);
		}

		/// <summary>
		/// Guild members load the avatar at once (loadImage true) and also receive the view models
		/// their own item logic reads.
		/// </summary>
		private void FillFriendPanelItem(GuildMemberPanelItem control, Player player)
		{
			FillFriendPanelItem(control, player, true);

			control.IgnoredPlayers = _ignoredPlayersViewModel;
			control.Friends = _friendsViewModel;
			control.LordViewModel = _lordViewModel;
			control.PartyViewModel = _partyViewModel;
		}

		/// <summary>
		/// Friend items get a null image here and rely on LoadFriendImages to set the avatar only
		/// when they fall inside the loaded window.
		/// </summary>
		private void FillFriendPanelItem(FriendControl control, Player player)
		{
			FillFriendPanelItem(control, player, false);
			LoadFriendImages();
		}

		/// <summary>
		/// Shared filler for both item kinds. Level shows as -1 in tournament mode. SetStatus's
		/// last argument is true when the player's Fraction equals the lord's. The button reads
		/// pending for OutbiddingRequest or Pending, in-party for Member, and invite otherwise.
		/// </summary>
		private void FillFriendPanelItem(BaseFriendPanelItem control, Player player, bool loadImage)
		{
			control.Title = player.NickName;
			control.Image = loadImage ? player.AvatarUrl : null;
			control.Level = _lordViewModel.LordConfig.IsTournamentMode ? -1 : player.Level;
			control.IsOnline = player.IsOnline;
			control.Fraction = player.Fraction;
			control.PartyStatus = player.PartyStatus;
			control.Status = player.Status;
			control.ButtonEnabled = CanInvite(player);
			control.RelationType = player.RelationType;
			control.SetStatus(player.IsWorking, player.IsGoodWorker, player.Fraction == _lordViewModel.Fraction);

			if (player.PartyStatus == PlayerPartyStatus.OutbiddingRequest || player.PartyStatus == PlayerPartyStatus.Pending)
				control.ButtonText = TextResources.InviteFriendPending;
			else if (player.PartyStatus == PlayerPartyStatus.Member)
				control.ButtonText = TextResources.FriendInParty;
			else
				control.ButtonText = TextResources.InviteFriendText;
		}

		private void OnGuildInvitesChanged(object sender, NotifiesListChangedArgs<GuildInvite> e)
		{
			// Mirrors the guild-member handler: entries from evt.Items are added or removed, then
			// the strip is relaid.
			switch (e.ListChangedType)
			{
				case NotifiesListChangedType.ItemAdded:
				case NotifiesListChangedType.CollectionChanged:
					foreach (GuildInvite guildInvite in e.Items)
					{
						OnGuildInviteAdded(guildInvite);
					}
					break;
				case NotifiesListChangedType.ItemRemoved:
				case NotifiesListChangedType.ItemUpdated:
					foreach (GuildInvite guildInvite in e.Items)
					{
						OnGuildInviteRemoved(guildInvite);
					}
					break;
			}

			ArrangeControls();
		}

		private void OnGuildInviteAdded(GuildInvite guildInvite)
		{
			if (CLI.Assert(guildInvite != null, "guildInvite is null in OnGuildInviteAdded event"))
				return;

			// Shown only on the GuildMembers tab, where ArrangeControls lists invites after the
			// members.
			GuildInvitePanelItem control = _guildInvitesPool.GetNew();
			control.ViewModelItem = guildInvite;
			control.Visible = _currentTabType == FriendTabType.GuildMembers;
			control.IsSelected = false;
			// The ViewModelItem setter already wrote the bare guild name; this formatted title
			// replaces it, so it must come after that assignment.
			control.Title = string.Format(TextResources.FriendContainer_GuildInviteControl, guildInvite.GuildName);
			control.Image = guildInvite.PhotoUrl;
		}

		private void OnGuildInviteRemoved(GuildInvite guildInvite)
		{
			GuildInvitePanelItem control = _guildInvitesPool.ActiveItems.FirstOrDefault(x => x.ViewModelItem == guildInvite);
			if (control == null)
			{
				CLI.Warning("guildInvite not exist in FriendPanel");
				return;
			}

			_guildInvitesPool.ReleaseObject(control);
			control.Visible = false;
			control.X = 0;
		}

		public void SetTab(FriendTabType type)
		{
			// Choosing the current tab again does nothing, which keeps the scroll position.
			if (_currentTabType == type)
				return;

			_currentTabType = type;
			// Every tab except Ignored shows the search control; then the strip is relaid,
			// refreshed and scrolled back to its first item.
			IsInviteControlVisible = type != FriendTabType.Ignored;
			ArrangeControls();
			Refresh();
			ScrollToBegin();
		}

		private void HideAllItems()
		{
			// Hides and resets every child whose display object is a panel item, whatever list or
			// pool it belongs to, so only items re-added below stay visible.
			foreach (DisplayInstance child in Children)
			{
				if (child == null || !(child.DisplayObject is NonTemplateAnimatedPanelItem))
					continue;
				child.DisplayObject.Visible = false;
				child.DisplayObject.X = 0;
			}
		}

		protected override int VisibleItemsCount
		{
			get { return _visibleItems.Count; }
		}

		/// <summary>
		/// Only friend and guild-member items carry a panel state; AddFriend copies the current one
		/// onto new friend controls.
		/// </summary>
		protected override void SetItemsPanelState(PanelState value)
		{
			foreach (FriendControl control in _friendItemsPool.ActiveItems)
			{
				control.PanelState = value;
			}
			foreach (GuildMemberPanelItem control in _guildMemebersPool.ActiveItems)
			{
				control.PanelState = value;
			}
		}

		protected override void ArrangeControls()
		{
			// Guards the case where the base calls this before the constructor has stored the view
			// models.
			if (_friendsViewModel == null)
				return;

			_visibleItems.Clear();

			HideAllItems();
			// Search items are released on every relayout and none are taken again here.
			_searchItemsPool.ClearAllActiveItems(item =>
			{
				item.Visible = false;
				item.X = 0;
			});

			switch (_currentTabType)
			{
				case FriendTabType.Ignored:
					_visibleItems.AddRange(_ignoredControls.Select(x => x));
					break;
				case FriendTabType.Friends:
					_friendItemsPool.SortActiveItems(CompareFriendItems);

					// Friends tab keeps only items whose RelationType has the Friends flag set.
					foreach (FriendControl item in _friendItemsPool.ActiveItems.Where(c => (c.RelationType & RelationId.Friends) != 0))
					{
						_visibleItems.Add(item);
					}

					break;
				case FriendTabType.GuildMembers:
					// Guild members are sorted by their Player with the same comparison as
					// friends; invites are appended afterwards in pool order.
					_guildMemebersPool.SortActiveItems((x, y) => FriendsViewModel.CompareFriends(x.ViewModelItem.Player, y.ViewModelItem.Player));
					foreach (GuildMemberPanelItem item in _guildMemebersPool.ActiveItems)
					{
						_visibleItems.Add(item);
					}
					foreach (GuildInvitePanelItem item in _guildInvitesPool.ActiveItems)
					{
						_visibleItems.Add(item);
					}
					break;
				case FriendTabType.Favorites:
					_friendItemsPool.SortActiveItems(CompareFriendItems);
					// Favorites reuse the sorted friend pool and keep items whose Friend has
					// IsFavorite set.
					_visibleItems.AddRange(_friendItemsPool.ActiveItems.Where(x => x.ViewModelItem.IsFavorite).Select(x => x));
					break;
				case FriendTabType.Invites:
					_visibleItems.AddRange(_pendingItemsPool.ActiveItems.Select(x => x));
					break;
			}

			// Item i lands at X = i * OneStep; with a step of 120 the third item sits at 240.
			float pos = 0;
			foreach (NonTemplateAnimatedPanelItem item in _visibleItems)
			{
				item.Visible = true;
				item.X = pos;
				pos += OneStep;
			}

			LoadFriendImages();
		}

		private int CompareFriendItems(FriendControl first, FriendControl second)
		{
			return FriendsViewModel.CompareFriends(first.ViewModelItem, second.ViewModelItem);
		}

		/// <summary>
		/// Only friend-based tabs care. The item at the anchor is remembered, the strip is relaid,
		/// and if a different item now holds that slot the view follows the old one only when it
		/// moved by one slot: anchor 5 moving to 6 calls MoveToIndex(6, false), while a move to 9
		/// leaves the view at 5.
		/// </summary>
		private void OnFriendsSorted()
		{
			if (_currentTabType != FriendTabType.Friends && _currentTabType != FriendTabType.Favorites)
				return;

			if (_friendItemsPool.ActiveItemsCount == 0)
				return;

			if (_visibleItems.Count == 0)
			{
				ArrangeControls();
				AnchorIndex = 0;
				return;
			}

			// The anchor is clamped into 0 to Count - 1 before indexing, since sorting may have
			// run while the list was shorter.
			if (AnchorIndex >= _visibleItems.Count)
			{
				UnityEngine.Debug.Log("После сортировки в панели друзей индекс выставленного элемента больше кол-ва элементов, выставляю по последнему эл-ту коллекции");
				AnchorIndex = _visibleItems.Count - 1;
			}
			if (AnchorIndex < 0)
				AnchorIndex = 0;

			var anchorItem = _visibleItems[AnchorIndex];
			ArrangeControls();

			if (anchorItem == _visibleItems[AnchorIndex])
				return;

			int newAnchorIndex = _visibleItems.IndexOf(anchorItem);
			if (Math.Abs(newAnchorIndex - AnchorIndex) > 1)
				return;

			MoveToIndex(newAnchorIndex, false);
		}

		/// <summary>
		/// Scrolling shifts the window of loaded avatars, so images are refreshed on every anchor
		/// change.
		/// </summary>
		protected override void OnAnchorIndexChanged()
		{
			base.OnAnchorIndexChanged();

			LoadFriendImages();
		}

		private void LoadFriendImages()
		{
			// Window covers two pages from the anchor, clipped to the list: anchor 3 with
			// StackCount 4 loads indices 3 through 10 when there are at least 11 items.
			int endIndex = AnchorIndex + StackCount * 2;
			if (endIndex > _visibleItems.Count)
				endIndex = _visibleItems.Count;

			for (int i = AnchorIndex; i < endIndex; ++i)
			{
				var control = _visibleItems[i] as FriendControl;

				if (control == null)
					continue;

				// Only controls with no image or the placeholder path get the avatar, so loaded
				// images are not reassigned on every scroll.
				if (string.IsNullOrEmpty(control.Image) || control.Image == "UI/Textures/Unknown")
					control.Image = control.ViewModelItem.AvatarUrl;
			}
		}

		private bool IsAmI(Player player)
		{
			// A null player is never treated as the local player.
			if (player == null)
				return false;

			return _lordViewModel.UserId == player.UserId;
		}
	}
}

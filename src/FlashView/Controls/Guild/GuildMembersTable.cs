/*
 * Shows a guild's members as a vertical stack of pooled row controls cloned from a bound template
 * row, and keeps that stack in step with the guild view model. List changes add or release rows
 * and then restack. Member changes refresh the matching row and restack. Whenever the lord's own
 * entry passes through, the owner and add-permission flags are recomputed and pushed to every
 * active row. ArrangeControls sorts rows by the chosen key, stacks them from the template's Y and
 * puts the add-player button under them, while PreRender recomputes bounds once afterwards. Menu
 * choices, confirmations and rank requests leave the table only as dispatched events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Flash;
using Flash.Controls;
using FlashView.Events;
using FlashView.Events.Guild;
using FlashView.Utils;
using FlashView.Windows;
using FlashView.Windows.DialogStates;
using ViewModel.Entities;
using ViewModel.Entities.Guild;
using ViewModel.Models;
using ViewModel.Utils;

namespace FlashView.Controls.Guild
{
	/// <summary>
	/// The explicit IForceEventDispathcer member routes ForceDispatchEvent straight to
	/// DispatchEvent.
	/// </summary>
	internal class GuildMembersTable : Control, IForceEventDispathcer
	{
		/// <summary>
		/// Raised with no arguments after the lord answers yes in the quit dialog opened from their
		/// own row's options menu.
		/// </summary>
		public event Action LeaveGuildRequest;
		/// <summary>
		/// Raised with the lord's rank each time the lord's own entry is added, removed or changed.
		/// </summary>
		public event Action<GuildRank> MyRankChanged;

		void IForceEventDispathcer.ForceDispatchEvent<T>(T evt)
		{
			DispatchEvent(evt);
		}

		private readonly GuildViewModel _guildViewModel;
		private readonly LordViewModel _lord;
		private readonly FriendsViewModel _friends;
		private readonly IgnoredPlayersViewModel _ignoredPlayers;
		private readonly PartyViewModel _partyViewModel;
		/// <summary>
		/// Reused lists: _optionsMenu is cleared and rebuilt on each options click, and
		/// _contextMenu is passed to PlayerUtils.FillContextMenu on each context-menu request.
		/// </summary>
		private readonly List<ContextMenuItem> _optionsMenu = new List<ContextMenuItem>();
		private readonly List<ContextMenuItem> _contextMenu = new List<ContextMenuItem>();

		/// <summary>
		/// True when the lord's own entry has GuildMaster rank; set only in UpdateInviteVisibility
		/// and copied to new rows and, via SetMyOwnedTable, to all active rows.
		/// </summary>
		private bool ImOwner
		{
			get;
			set;
		}

		[Bind("addPlayer_btn")]
		private readonly TextButton _addPlayerButton = new TextButton();
		[Bind("guildLine")]
		private readonly GuildMemberControl _memberTemplate = new GuildMemberControl();
		/// <summary>
		/// ActiveItems holds the displayed rows, and its order after SortActiveItems is the
		/// on-screen order.
		/// </summary>
		private readonly ObjectPool<GuildMemberControl> _pool;
		private DisplayObjectTimer _timer;
		/// <summary>
		/// Row highlighted for the open menu; hiding the highlight keeps the reference.
		/// </summary>
		private GuildMemberControl _currentControl;

		/// <summary>
		/// Member the options menu was built for. Menu actions and their yes-callbacks read this
		/// field when they run, so a later options click changes which member a still-open dialog
		/// acts on.
		/// </summary>
		private GuildMember _optionsMember;
		/// <summary>
		/// Set by ArrangeControls so that several rearrangements lead to a single UpdateLocalBounds
		/// in the next PreRender.
		/// </summary>
		private bool _needUpdateBounds;
		private GuildSortOrder _sortOrder;
		private bool _isSortAscending;
		/// <summary>
		/// True when the lord's rank is anything but Member; together with free slots it decides
		/// the add-player button.
		/// </summary>
		private bool _allowedToAdd;

		public GuildMembersTable(GuildViewModel guildViewModel, LordViewModel lord, FriendsViewModel friends,
			IgnoredPlayersViewModel ignoredPlayers, PartyViewModel partyViewModel)
		{
			_guildViewModel = guildViewModel;
			_lord = lord;
			_friends = friends;
			_ignoredPlayers = ignoredPlayers;
			_partyViewModel = partyViewModel;
			_guildViewModel.Members.ListChanged += OnListChanged;
			_guildViewModel.Changed += OnGuildChanged;

			// New rows are made by cloning the template row.
			_pool = new ObjectPool<GuildMemberControl>(() => DisplayObject.Instantiate(_memberTemplate));
		}

		protected override void Init()
		{
			base.Init();

			// The template is only a prototype and the layout origin for stacking, so it stays
			// hidden.
			_memberTemplate.Visible = false;
			// UpdateOfflineTime restarts this timer each time it runs, so once OnWindowOpened
			// calls it the refresh keeps repeating.
			_timer = new DisplayObjectTimer(this, 30, UpdateOfflineTime);

			_addPlayerButton.Text = UILocalization.TextResources.GuildWnd_AddPlayerButton;
			// Stays hidden until UpdateAddPlayerVisibility finds free slots and a lord rank above
			// Member.
			_addPlayerButton.Visible = false;
			_addPlayerButton.Click += OnInviteClick;
		}

		public void OrderBy(GuildSortOrder sortOrder, bool ascending)
		{
			_sortOrder = sortOrder;
			_isSortAscending = ascending;
			ArrangeControls();
		}

		/// <summary>
		/// Adds or releases one row per affected member, then restacks; any other change type only
		/// restacks.
		/// </summary>
		private void OnListChanged(object sender, NotifiesListChangedArgs<GuildMember> e)
		{
			switch (e.ListChangedType)
			{
				case NotifiesListChangedType.ItemAdded:
				case NotifiesListChangedType.ItemAppended:
					foreach (var item in e.Items)
					{
						AddGuildMember(item);
					}
					break;
				case NotifiesListChangedType.ItemRemoved:
				case NotifiesListChangedType.ItemRemovedFromEnd:
					foreach (var item in e.Items)
					{
						RemoveGuildMember(item);
					}
					break;
			}
			ArrangeControls();
		}

		private void RemoveGuildMember(GuildMember member)
		{
			// A member with no row is ignored entirely, including the rank and add-button update
			// below.
			var control = _pool.ActiveItems.FirstOrDefault(x => x.GuildMember == member);
			if (control == null)
				return;

			// Position is reset and handlers are detached before release, so a reused row carries
			// no stale subscriptions or events for the departed member.
			control.Y = _memberTemplate.Y;
			control.Visible = false;
			control.ContextMenu -= OnContextMenu;
			control.PlayerOptionsClick -= OnPlayerOptionsClicked;
			member.Changed -= OnMemberChanged;
			_pool.ReleaseObject(control);

			// If the removed member is the lord, the rank flags are recomputed from that entry;
			// the add button is re-evaluated either way.
			UpdateInviteVisibility(member);
		}

		private void AddGuildMember(GuildMember member)
		{
			// Runs before the row is created so that, when this member is the lord, ImOwner is
			// already updated when it is copied to the new row.
			UpdateInviteVisibility(member);

			var item = _pool.GetNew();
			item.Visible = true;
			member.Changed += OnMemberChanged;
			item.GuildMember = member;
			item.LordId = _lord.UserId;
			// Rows added before the lord's entry get the old flag; SetMyOwnedTable later corrects
			// them.
			item.ImOwner = ImOwner;

			item.ContextMenu += OnContextMenu;
			item.PlayerOptionsClick += OnPlayerOptionsClicked;
		}

		private void OnContextMenu(GuildMemberControl guildMemberControl)
		{
			// The lord's own row gets no context menu.
			if (guildMemberControl.GuildMember.Player.UserId == _lord.UserId)
				return;

			PlayerUtils.FillContextMenu(guildMemberControl.GuildMember.Player, _contextMenu, _friends, _lord,
				_ignoredPlayers, _partyViewModel, this);

			// The menu is shown and the row highlighted only if FillContextMenu produced items;
			// HideElementHighlight travels with the event as its callback.
			if (_contextMenu.Count > 0)
			{
				DispatchEvent(new ContextMenuEvent(_contextMenu, HideElementHighlight));
				_currentControl = guildMemberControl;
				_currentControl.ForseHighlight(true);
			}
		}


		private void OnPlayerOptionsClicked(GuildMemberControl guildMemberControl)
		{
			// Removes the highlight from a different previously chosen row before switching to
			// this one.
			if (_currentControl != null && _currentControl != guildMemberControl)
			{
				_currentControl.ForseHighlight(false);
			}

			_optionsMenu.Clear();
			_currentControl = guildMemberControl;
			_optionsMember = guildMemberControl.GuildMember;
			// Owner actions appear only on other members' rows: raise a Member or lower any other
			// rank, then set master and remove. Example: the owner opens options on an Officer row
			// and gets DecreaseRank, SetMaseter, RemoveFromGuild.
			if (_optionsMember.Player.UserId != _lord.UserId && ImOwner)
			{
				_optionsMenu.Add(_optionsMember.Rank == GuildRank.Member
					? new ContextMenuItem(IncreaseRank, UILocalization.TextResources.GuildWnd_ContextMenu_IncreaseRank)
					: new ContextMenuItem(DecreaseRank, UILocalization.TextResources.GuildWnd_ContextMenu_DecreaseRank, true));
				_optionsMenu.Add(new ContextMenuItem(SetMaseter, UILocalization.TextResources.GuildWnd_ContextMenu_SetMaster));
				_optionsMenu.Add(new ContextMenuItem(RemoveFromGuild,
					UILocalization.TextResources.GuildWnd_ContextMenu_RemoveFromGuild, true));
			}
			// On the lord's own row the only item is quitting.
			if (_optionsMember.Player.UserId == _lord.UserId)
			{
				_optionsMenu.Add(new ContextMenuItem(QuitGuild, UILocalization.TextResources.GuildWnd_ContextMenu_QuitGuild));
			}
			// A non-owner opening another member's options gets an empty list, so no menu is
			// shown.
			if (_optionsMenu.Count > 0)
			{
				DispatchEvent(new ContextMenuEvent(_optionsMenu, HideElementHighlight));
				_currentControl.ForseHighlight(true);
			}
		}

		private void HideElementHighlight()
		{
			if (_currentControl != null)
			{
				_currentControl.ForseHighlight(false);
			}
		}

		/// <summary>
		/// The confirmation names the guild's FullName, and LeaveGuildRequest fires only on yes.
		/// </summary>
		private void QuitGuild()
		{
			Action onYes = delegate
			{
				if (LeaveGuildRequest != null)
					LeaveGuildRequest();
			};
			DispatchEvent(new ShowDialogEvent(
				new YesNoDialogState(string.Format(UILocalization.TextResources.GuildWnd_QuitConfirmation,
					_guildViewModel.FullName), onYes), WindowManager.WindowPriority.Important));
			// _currentControl was set by the options click that built this menu, so it is not null
			// here.
			_currentControl.ForseHighlight(false);
		}

		private void RemoveFromGuild()
		{
			// The removal event is dispatched only on yes, with whatever _optionsMember holds at
			// that time; SetMaseter below works the same way.
			Action onYes = delegate { DispatchEvent(new RemoveGuildMemberEvent(_optionsMember)); };
			DispatchEvent(
				new ShowDialogEvent(
					new YesNoDialogState(
						string.Format(UILocalization.TextResources.GuildWnd_RemoveMemberConfirmation,
							_optionsMember.Player.NickName), onYes), WindowManager.WindowPriority.Important));
			// The highlight drops as soon as the dialog is requested, not after the answer.
			HideOptionsMember();
		}


		private void SetMaseter()
		{
			Action onYes = delegate { DispatchEvent(new SetGuildMasterEvent(_optionsMember)); };
			DispatchEvent(
				new ShowDialogEvent(
					new YesNoDialogState(
						string.Format(UILocalization.TextResources.GuildWnd_SetMaseterConfirmation,
							_optionsMember.Player.NickName), onYes), WindowManager.WindowPriority.Important));
			HideOptionsMember();
		}

		/// <summary>
		/// Rank changes are dispatched at once, with no confirmation.
		/// </summary>
		private void DecreaseRank()
		{
			DispatchEvent(new DecreaseGuildRankEvent(_optionsMember));
			HideOptionsMember();
		}
		
		private void IncreaseRank()
		{
			DispatchEvent(new IncreaseGuildRankEvent(_optionsMember));
			HideOptionsMember();
		}

		private void HideOptionsMember()
		{
			if (_currentControl != null)
			{
				_currentControl.ForseHighlight(false);
			}
		}

		/// <summary>
		/// The lord's flags update first even if no row exists. The matching row is then refreshed
		/// and restacked, because the change may move its sort position.
		/// </summary>
		private void OnMemberChanged(GuildMember member)
		{
			UpdateInviteVisibility(member);
			var control = _pool.ActiveItems.FirstOrDefault(x => x.GuildMember == member);
			if (control == null)
				return;
			control.UpdateVisual();

			ArrangeControls();
		}

		/// <summary>
		/// Only the lord's own entry changes ImOwner and _allowedToAdd. Example: the lord as
		/// Officer gives _allowedToAdd true and ImOwner false. Every call re-checks the add button.
		/// </summary>
		private void UpdateInviteVisibility(GuildMember member)
		{
			if (member.Player.UserId == _lord.UserId)
			{
				_allowedToAdd = member.Rank != GuildRank.Member;
				ImOwner = member.Rank == GuildRank.GuildMaster;
				SetMyOwnedTable();
				EventHelper.Invoke(MyRankChanged, member.Rank);
			}
			UpdateAddPlayerVisibility();
		}

		private void SetMyOwnedTable()
		{
			foreach (var guildMemberControl in _pool.ActiveItems)
			{
				guildMemberControl.ImOwner = ImOwner;
			}
		}

		private void UpdateAddPlayerVisibility()
		{
			// Example: with 19 members, a max of 20 and an Officer lord the button is visible; at
			// 20 members or for a Member lord it is hidden.
			_addPlayerButton.Visible = _guildViewModel.Members.Count < _guildViewModel.MaxGuildSize && _allowedToAdd;
		}

		/// <summary>
		/// The tooltip is refilled with TopPlayersCount. A restack happens only when the button
		/// turns from hidden to visible, because ArrangeControls places it from its visibility.
		/// </summary>
		private void OnGuildChanged()
		{
			_addPlayerButton.TooltipText = string.Format(UILocalization.TextResources.GuildWindow_AddNewMemberTooltip,
				_guildViewModel.TopPlayersCount);

			var previous = _addPlayerButton.Visible;
			UpdateAddPlayerVisibility();
			if (!previous && _addPlayerButton.Visible)
				ArrangeControls();
		}

		private void ArrangeControls()
		{
			// Example: template at Y 40 and rows 30 high give rows at 40, 70 and 100, and the
			// button at 130.
			float yPos = _memberTemplate.Y;
			_pool.SortActiveItems(Compare);
			foreach (var control in _pool.ActiveItems)
			{
				control.Y = yPos;
				yPos += control.Height;
			}
			// A hidden button is parked at 0.
			_addPlayerButton.Y = _addPlayerButton.Visible ? yPos : 0;
			_needUpdateBounds = true;
		}

		public override void PreRender()
		{
			base.PreRender();
			if (!_needUpdateBounds)
				return;

			UpdateLocalBounds();
			_needUpdateBounds = false;
		}

		/// <summary>
		/// Compares the chosen key and flips the result for descending order. Ties fall back to
		/// GuildViewModel.CompareGuildMembers, which is not flipped.
		/// </summary>
		private int Compare(GuildMemberControl controlA, GuildMemberControl controlB)
		{
			var memberA = controlA.GuildMember;
			var memberB = controlB.GuildMember;
			int result = 0;
			switch (_sortOrder)
			{
				case GuildSortOrder.Rank:
					result = Comparer<GuildRank>.Default.Compare(memberA.Rank, memberB.Rank);
					break;
				case GuildSortOrder.Name:
					result = String.Compare(memberA.Player.ShortNickName, memberB.Player.ShortNickName, StringComparison.CurrentCultureIgnoreCase);
					break;
				case GuildSortOrder.Level:
					result = Comparer<int>.Default.Compare(memberA.Player.Level, memberB.Player.Level);
					break;
				case GuildSortOrder.Status:
					// The status order is reversed before direction applies. Within equal offline
					// or invisible-offline status, the later LastLogoutTime comes first when
					// ascending.
					result = Comparer<PlayerStatus>.Default.Compare(memberA.Player.Status, memberB.Player.Status)*-1;
					if (result == 0)
					{
						if (memberA.Player.Status == PlayerStatus.Offline || memberA.Player.Status == PlayerStatus.InvisibleOffline)
						{
							result = memberA.Player.LastLogoutTime.CompareTo(memberB.Player.LastLogoutTime) * -1;
						
						}
						
					}
					break;
				case GuildSortOrder.Rating:
					result = Comparer<Single>.Default.Compare(memberA.BestHeroRaitingToday, memberB.BestHeroRaitingToday);
					break;
				case GuildSortOrder.MidRating:
					result = Comparer<Single>.Default.Compare(memberA.AveragePeriodRaiting, memberB.AveragePeriodRaiting);
					break;
				case GuildSortOrder.Invested:
					result = Comparer<int>.Default.Compare(memberA.InvestedResources, memberB.InvestedResources);
					break;
			}
			// Example: Level descending with levels 10 and 12 gives base -1, returned as 1, so the
			// level-12 row comes first.
			if (result != 0)
				return result * (_isSortAscending ? 1 : -1);

			return GuildViewModel.CompareGuildMembers(memberA, memberB);
		}

		/// <summary>
		/// Pushes the lord's current time to every active row, then restarts the timer so this
		/// repeats.
		/// </summary>
		private void UpdateOfflineTime()
		{
			foreach (var guildMemberControl in _pool.ActiveItems)
			{
				guildMemberControl.SetCurrentTime(_lord.CurrentTime);
			}
			_timer.Start();
		}

		/// <summary>
		/// Opens the invite window with InvitePlayer as its action; the nick the player chooses is
		/// sent as an InviteToGuildByNickEvent.
		/// </summary>
		private void OnInviteClick(object sender, MouseEvent e)
		{
			var searchParams = new SearchPersonParams()
			{
				Title = UILocalization.TextResources.GuildWnd_InviteDialogHeader,
				RequestAction = InvitePlayer,
			};
			DispatchEvent(new WindowEvent<InviteFriendWindow>(WindowActionType.Open, 
				w => w.SetVisual(searchParams)){WindowPriority = WindowManager.WindowPriority.General});
		}

		private void InvitePlayer(string name)
		{
			DispatchEvent(new InviteToGuildByNickEvent(name));
		}

		/// <summary>
		/// Updates rows at once and starts the repeating refresh.
		/// </summary>
		public void OnWindowOpened()
		{
			UpdateOfflineTime();
		}

	}
}

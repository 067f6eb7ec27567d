/*
 * Panel entry for an incoming friend invite. Setting ViewModelItem also copies the invite's avatar
 * and nick into the panel, so the setter needs a non-null value. The button and the first
 * context-menu entry both accept through AcceptInvite. The other entries dispatch private-message,
 * decline and ignore events carrying the same invite.
 */
using Flash;
using Flash.Controls;
using FlashView.Events;
using FlashView.Events.PlayersIvents;
using UILocalization;
using ViewModel.Entities;
using ViewModel.Entities.Friends;
using ViewModel.Utils;

namespace FlashView.Controls.ContainersWidget.Friends
{
	internal class PendingInviteControl : BaseFriendPanelItem
	{
		private PendingInvite _viewModelItem;

		public PendingInvite ViewModelItem
		{
			get
			{
				return _viewModelItem;
			}
			set
			{
				_viewModelItem = value;
				Image = value.Avatar;
				Title = value.Nick;
			}
		}

		protected override void Init()
		{
			base.Init();
			ButtonText = TextResources.PendingFriendControlAcceptFriend;
		}

		protected override void FillContextMenuList()
		{
			// The menu is cleared first so a rebuild never duplicates entries, and it stays empty
			// while no invite is set.
			ContextMenuList.Clear();
			if (_viewModelItem == null)
			{
				return;
			}
			ContextMenuList.Add(new ContextMenuItem(AcceptInvite, TextResources.PendingFriendControlAcceptFriend));
			ContextMenuList.Add(new ContextMenuItem(delegate
			{
				DispatchEvent(new StartWriteToPersonEvent(_viewModelItem));
			}, TextResources.ContextMenuPrivateMessage));
			ContextMenuList.Add(new ContextMenuItem(delegate
			{
				DispatchEvent(new PendingInviteDeclineEvent(_viewModelItem));
			}, TextResources.ContextMenuDecline));
			ContextMenuList.Add(new ContextMenuItem(delegate
			{
				DispatchEvent(new IgnorePlayerByIdEvent(_viewModelItem));
			}, TextResources.ContextMenuIgnoreUser, true));
		}

		protected override void OnButtonClicked(object sender, MouseEvent e)
		{
			base.OnButtonClicked(sender, e);
			AcceptInvite();
		}

		private void AcceptInvite()
		{
			DispatchEvent(new PendingInviteAcceptEvent(_viewModelItem));
		}
	}
}

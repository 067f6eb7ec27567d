/*
 * Fixed panel entry that opens the friend search. Init fills the header and button texts, keeps
 * the title and avatar out of mouse handling, shows the add-new avatar, and wires both the button
 * and the frame to OnInviteClick. That handler opens an InviteFriendWindow with SearchFriend as
 * its request action, so a submitted name comes back as a RequestFriendshipEvent.
 */
using Flash;
using Flash.Controls;
using FlashView.Events;
using FlashView.Events.PlayersIvents;
using FlashView.Windows;
using UILocalization;

namespace FlashView.Controls.ContainersWidget.Friends
{
	internal class SearchFriendsControl : NonTemplateAnimatedPanelItem
	{
		[Bind("name_txt")]
		private readonly TextField _title = new TextField();

		[Bind("invite_btn")]
		private readonly TextButton _btnSearch = new TextButton();

		[Bind("frame")]
		private readonly Control _frame = new Control();

		[Bind("avatar")]
		private readonly FriendPanelAvatar _img = new FriendPanelAvatar();

		protected override void Init()
		{
			base.Init();
			_title.Text = TextResources.SearchForFriendsPanelHeader;
			_btnSearch.Text = TextResources.SearchForFriendsPanelButtonText;
			_title.MouseEnabled = false;
			_img.MouseChildren = (_img.MouseEnabled = false);
			_img.SetState(FriendPanelAvatarState.AddNew);
			_btnSearch.Click += delegate
			{
				OnInviteClick();
			};
			_frame.Click += delegate
			{
				OnInviteClick();
			};
		}

		private void OnInviteClick()
		{
			// The open callback captures these parameters and applies them through SetVisual once
			// the window exists.
			SearchPersonParams searchPersonParams = new SearchPersonParams();
			searchPersonParams.Title = TextResources.InviteFriendWindowTitle;
			searchPersonParams.RequestAction = SearchFriend;
            DispatchEvent(new WindowEvent<InviteFriendWindow>(WindowActionType.Open, delegate(InviteFriendWindow w)
			{
				w.SetVisual(searchPersonParams);
			})
			{
				WindowPriority = WindowManager.WindowPriority.General
			});
		}

		private void SearchFriend(string name)
		{
			DispatchEvent(new RequestFriendshipEvent(name));
		}
	}
}

/*
 * Panel entry for an ignored player. Init shows the ignore avatar state and an enabled un-ignore
 * button, and a click dispatches a RemoveIgnorEvent for ViewModelItem after the base click
 * handling.
 */
using Flash;
using FlashView.Events.PlayersIvents;
using UILocalization;
using ViewModel.Entities;

namespace FlashView.Controls.ContainersWidget.Friends
{
	internal class IgnoredPlayerControl : BaseFriendPanelItem
	{
		public IgnoredPlayer ViewModelItem
		{
			get;
			set;
		}

		protected override void Init()
		{
			base.Init();
			SetImageState(FriendPanelAvatarState.Ignore);
			ButtonText = TextResources.ContextMenuUnIgnoreUser;
			ButtonEnabled = true;
		}

		protected override void OnButtonClicked(object sender, MouseEvent e)
		{
			base.OnButtonClicked(sender, e);
			DispatchEvent(new RemoveIgnorEvent(ViewModelItem));
		}
	}
}

/*
 * Base for friend-panel entries that stand for a player, with each subclass supplying Player. The
 * button invites that player to a party. In the drag-and-drop panel state, a left press starts a
 * drag, while a right press or a left double-click dispatches a quick drop instead; both wrap
 * Player, IsFriendly and DragIcon in a FriendPanelDragObject. A link cursor is pushed while
 * hovering a friendly entry in that state and popped on mouse-out or when the state changes.
 */
using Flash;
using FlashView.DragNDrop;
using FlashView.Events;
using FlashView.Events.PlayersIvents;
using FlashView.ViewEntities;
using UILocalization;
using ViewModel.Utils;

namespace FlashView.Controls.ContainersWidget.Friends
{
	internal abstract class PlayerPanelItem : BaseFriendPanelItem
	{
		private ICursorDescriptor _handCursorDescriptor;

		protected abstract ViewModel.Entities.Player Player
		{
			get;
		}

		protected override void Init()
		{
			base.Init();
			ButtonText = TextResources.InviteFriendText;
		}

		public void SetCursorDescriptorFabric(ICursorDescriptorFabric cursorDescriptorFabric)
		{
			// Until this is called the descriptor is null, and every cursor push and pop is
			// skipped.
			_handCursorDescriptor = cursorDescriptorFabric.Create(CursorType.Link);
		}

		protected override void OnButtonClicked(object sender, MouseEvent e)
		{
			base.OnButtonClicked(sender, e);
			InviteToMatch();
		}

		protected void SendMessage()
		{
			DispatchEvent(new StartWriteToPersonEvent(Player));
		}

		protected void InviteToMatch()
		{
			DispatchEvent(new InviteToPartyEvent(Player));
		}

		protected override void OnMouseDoubleClick(MouseEvent args)
		{
			if (PanelState != PanelState.FriendsPanelDragAndDropState || args.Button != MouseButton.Left)
			{
				return;
			}
			QuickDrop();
		}

		protected override void OnMouseOver(MouseEvent args)
		{
			base.OnMouseOver(args);
			if (OverHightlight != null && IsFriendly)
			{
				OverHightlight.StartHightligh();
			}
			if (_handCursorDescriptor != null && IsFriendly && PanelState == PanelState.FriendsPanelDragAndDropState)
			{
				_handCursorDescriptor.Push();
			}
		}

		protected override void OnMouseOut(MouseEvent args)
		{
			base.OnMouseOut(args);
			if (_handCursorDescriptor != null)
			{
				_handCursorDescriptor.Pop();
			}
		}

		protected override void UpdateCursorState()
		{
			// Pops the link cursor once the panel is no longer in the drag-and-drop state.
			if (PanelState != PanelState.FriendsPanelDragAndDropState && _handCursorDescriptor != null)
			{
				_handCursorDescriptor.Pop();
			}
		}

		protected override void OnMouseDown(MouseEvent args)
		{
			if (PanelState != PanelState.FriendsPanelDragAndDropState)
			{
				return;
			}
			switch (args.Button)
			{
			case MouseButton.Left:
				StartDrag();
				break;
			case MouseButton.Right:
				QuickDrop();
				break;
			}
		}

		private void QuickDrop()
		{
			FriendPanelDragObject dragObject = new FriendPanelDragObject(Player, IsFriendly, DragIcon);
			DispatchEvent(new QuickDropFriendEvent(dragObject));
		}

		private void StartDrag()
		{
			FriendPanelDragObject dragObject = new FriendPanelDragObject(Player, IsFriendly, DragIcon);
			DnDController.TryStartDrag(dragObject);
		}
	}
}

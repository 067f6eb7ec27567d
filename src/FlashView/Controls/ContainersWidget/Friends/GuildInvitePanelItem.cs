/*
 * Panel item for one guild invite: assigning the invite fills its image and title, the main button
 * accepts it, and the context menu offers accept, decline and ignore. Each action dispatches a
 * guild event carrying the current invite, for listeners to handle.
 */
using Flash;
using Flash.Controls;
using FlashView.Events.Guild;
using UILocalization;
using ViewModel.Entities.Guild;

namespace FlashView.Controls.ContainersWidget.Friends
{
    class GuildInvitePanelItem : BaseFriendPanelItem
    {
        private GuildInvite _viewModelItem;

        public GuildInvitePanelItem()
        {
        }

        public GuildInvite ViewModelItem
        {
            get { return _viewModelItem; }
            // Copies the photo and bare guild name into the item; the invite must be assigned
            // before any action runs.
            set
            {
                _viewModelItem = value;
                Image = value.PhotoUrl;
                Title = value.GuildName;
            }
        }

        protected override void Init()
        {
            base.Init();

            ButtonText = TextResources.GuildAcceptInviteButton;
        }

        protected override void FillContextMenuList()
        {
            // The menu is rebuilt from scratch each time, and stays empty while no invite is
            // assigned.
            ContextMenuList.Clear();

            if (_viewModelItem == null)
                return;

            ContextMenuList.Add(new ContextMenuItem(AcceptInvite, TextResources.GuildAcceptInviteButton));
            ContextMenuList.Add(new ContextMenuItem(DeclineInvite, TextResources.ContextMenuDecline));
            ContextMenuList.Add(new ContextMenuItem(IgnoreInviteAndPlayer, TextResources.ContextMenuIgnoreUser, true));
        }

        protected override void OnButtonClicked(object sender, MouseEvent e)
        {
            // The base handler runs first, then the button acts as accept.
            base.OnButtonClicked(sender, e);

            AcceptInvite();
        }

        private void AcceptInvite()
        {
            DispatchEvent(new AcceptGuildInviteEvent(ViewModelItem));
        }

        private void DeclineInvite()
        {
            DispatchEvent(new DeclineGuildInviteEvent(ViewModelItem));
        }

        private void IgnoreInviteAndPlayer()
        {
            DispatchEvent(new IgnoreGuildInviteEvent(ViewModelItem));
        }
    }
}

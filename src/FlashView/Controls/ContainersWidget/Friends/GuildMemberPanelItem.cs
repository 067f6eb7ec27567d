/*
 * Friends-panel entry for a guild member. The Player property unwraps the GuildMember's player and
 * returns null while no member is set. The context menu is built by a shared player utility from
 * the four injected view models and this item.
 */
using Flash;
using ViewModel;
using ViewModel.Entities.Guild;
using ViewModel.Models;

namespace FlashView.Controls.ContainersWidget.Friends
{
    internal class GuildMemberPanelItem : PlayerPanelItem
    {
        public GuildMember ViewModelItem { get; set; }
        public IgnoredPlayersViewModel IgnoredPlayers { get; set; }
        public FriendsViewModel Friends { get; set; }
        public LordViewModel LordViewModel { get; set; }
        public PartyViewModel PartyViewModel { get; set; }

        protected override void FillContextMenuList()
        {
            Utils.PlayerUtils.FillContextMenu(ViewModelItem.Player, ContextMenuList, Friends, LordViewModel,
                IgnoredPlayers, PartyViewModel, this);
        }

        protected override ViewModel.Entities.Player Player
        {
            get { return ViewModelItem != null ? ViewModelItem.Player : null; }
        }
    }
}

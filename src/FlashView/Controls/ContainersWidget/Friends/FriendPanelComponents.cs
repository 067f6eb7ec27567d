/*
 * Concrete friend entry plus the level and avatar child controls that the base panel item binds.
 * FriendControl builds its context menu from the shared player entries, adds a remove option
 * guarded by a yes/no dialog, and may add a guild invite. FriendLevel shows the level number and
 * online state through its frames. FriendPanelAvatar substitutes a placeholder texture for empty
 * or failing images and switches frames per avatar state.
 */
using System.Linq;
using Flash.Controls;
using ViewModel.Models;
using FlashView.Events;
using Flash;
using Flash.Utils;
using CydeRa;
using UILocalization;

namespace FlashView.Controls.ContainersWidget.Friends
{
    internal class FriendControl : PlayerPanelItem
	{
        public FriendsViewModel Friends { get; set; }
        public ViewModel.Entities.Friend ViewModelItem { get; set; }
        public GuildViewModel GuildViewModel { get; set; }
        public LordViewModel LordViewModel { get; set; }
        public PartyViewModel Party { get; set; }
        protected override ViewModel.Entities.Player Player { get { return ViewModelItem; } }

	    protected override void FillContextMenuList()
	    {
            Utils.PlayerUtils.FillContextMenu(Player, ContextMenuList, Friends, LordViewModel, null, Party, this);
			ContextMenuList.Add(new ContextMenuItem(RemoveFriend, TextResources.ContextMenuRemoveFriend, true));
            // The guild checks below read both view models, so each is asserted before use.
            if(CLI.Assert(GuildViewModel != null, "GuildViewModel is null in FriendControl")) return;
            if (CLI.Assert(LordViewModel != null, "LordViewModel is null in FriendControl")) return;
            // A guild invite is offered only when you have a guild, the friend shares your
            // fraction and is in no guild, your own member rank is Master or Officer, and the
            // friend is not already in your member list.
            if (GuildViewModel.Exist && Player.Fraction == LordViewModel.Fraction && !Player.IsInGuild)
            {
                var myGuildMember = GuildViewModel.Members.FirstOrDefault(x => x.Player.UserId == LordViewModel.UserId);
                if (myGuildMember != null && (myGuildMember.Rank == ViewModel.Entities.Guild.GuildRank.Master || myGuildMember.Rank == ViewModel.Entities.Guild.GuildRank.Officer))
                {
                    var member = GuildViewModel.Members.FirstOrDefault(x => x.Player.UserId == Player.UserId);
                    if (member == null)
                        ContextMenuList.Add(new ContextMenuItem(InviteToGuild, TextResources.ContextMenuInviteToGuild));
                }
            }
		}

        private void RemoveFriend()
        {
            // RemoveFriendEvent is dispatched only from the dialog's Yes callback, so nothing is
            // removed until the user confirms; the callback reads ViewModelItem when it runs.
            DispatchEvent(new ShowDialogEvent(new Windows.DialogStates.YesNoDialogState(string.Format(TextResources.RemoveFriendDialog, ViewModelItem.NickName), () => DispatchEvent(new RemoveFriendEvent(ViewModelItem))), WindowManager.WindowPriority.Important));
        }
        private void InviteToGuild()
        {
            DispatchEvent(new Events.Guild.InviteToGuildEvent(Player));
        }
    }

    [FramesCountConstraint(2)]
    internal class FriendLevel : Control
    {
        private int _level;
        
        [Bind("level_txt")] private readonly TextField _txtLevel = new TextField();

        public int Level
        {
            get { return _level; }
            set
            {
                _level = value;
                _txtLevel.Text = _level.ToString();
            }
        }

        /// <summary>
        /// Frame 1 means online and frame 2 offline; any other current frame reads as offline.
        /// </summary>
        public bool IsOnline
        {
            get { return CurrentFrame == 1; }
            set { CurrentFrame = value ? 1 : 2; }
        }
    }

    [FramesCountConstraint(3)]
    internal class FriendPanelAvatar : Control
    {
        /// <summary>
        /// Placeholder texture used for a null or empty image, at Init, and after a load error.
        /// </summary>
        private const string Unknown = "UI/Textures/Unknown";

        [Bind("avatar_img")] private readonly ImageBox _icoAvatar = new ImageBox();

        public string Image
        {
            get { return _icoAvatar.Image; }
            set { _icoAvatar.Image = string.IsNullOrEmpty(value) ? Unknown : value; }
        }

        public IDragIcon DragIcon { get { return _icoAvatar; } }

        protected override void Init()
        {
	        base.Init();

            _icoAvatar.Image = Unknown;
			// On a failed load the image is replaced by the placeholder rather than left blank.
			_icoAvatar.OnError += (s, a) => { _icoAvatar.Image = Unknown; };
        }

        /// <summary>
        /// The three states map to the clip's three frames; an unlisted value leaves the current
        /// frame.
        /// </summary>
        public void SetState(FriendPanelAvatarState state)
        {
            switch (state)
            {
                case FriendPanelAvatarState.Image: GotoAndStop(1); break;
                case FriendPanelAvatarState.Ignore: GotoAndStop(2); break;
                case FriendPanelAvatarState.AddNew: GotoAndStop(3); break;
            }
        }
    }
}

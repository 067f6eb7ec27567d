/*
 * Avatar states for the friend panel: Image is 0, Ignore is 1 and AddNew is 2.
 */
namespace FlashView.Controls.ContainersWidget.Friends
{
    internal enum FriendPanelAvatarState
    {
        Image = 0,
        Ignore = 1,
        AddNew = 2,
    }
}

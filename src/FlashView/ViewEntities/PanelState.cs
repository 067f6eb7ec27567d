/*
 * Four panel states valued 0 to 3, with Default at 0.
 */
namespace FlashView.ViewEntities
{
    public enum PanelState
    {
        Default = 0,
        HeroPanelDragAndDropState = 1,
        HeroPanelHeroSwitchState = 2,
        FriendsPanelDragAndDropState = 3
    }
}

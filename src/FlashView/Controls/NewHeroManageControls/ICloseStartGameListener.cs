/*
 * Contract for a listener that is notified through NotifyClose, which takes no arguments.
 */
namespace FlashView.Controls.NewHeroManageControls
{
    internal interface ICloseStartGameListener
    {
        void NotifyClose();

    }
}

/*
 * Two window close reasons: closed by the user, or replaced by another window.
 */
namespace FlashView.WindowManager
{
    internal enum WindowCloseReason
    {
        ClosedByUser,
        ReplacedByOterWindow
    }
}

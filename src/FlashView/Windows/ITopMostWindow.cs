namespace FlashView.Windows
{
    /// <summary>
    /// Marks a window that the window manager keeps above ordinary windows: a dialog, a prompt or a
    /// menu that an ordinary window may not cover.
    /// </summary>
    internal interface ITopMostWindow
    {
    }
}

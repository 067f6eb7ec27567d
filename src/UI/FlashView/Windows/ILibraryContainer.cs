/*
 * Contract to attach a LibraryControl and to detach one through a call that takes no arguments.
 */
namespace UI.FlashView.Windows
{
    internal interface ILibraryContainer
    {
        void AttachLibraryControl(global::FlashView.Controls.Library.LibraryControl library);
        void DetachLibraryControl();
    }
}

namespace ViewModel.Utils
{
    /// <summary>
    /// A cursor that is shown while pushed: Push puts it on top, Pop takes it away again.
    /// </summary>
    public interface ICursorDescriptor
    {
        void Push();

        void Pop();
    }
}

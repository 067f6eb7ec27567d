namespace FlashView.Controls
{
    /// <summary>
    /// One cursor: Push shows it over the current one, Pop takes it off again.
    /// </summary>
    public interface ICursorDescriptor
    {
        void Push();

        void Pop();
    }
}

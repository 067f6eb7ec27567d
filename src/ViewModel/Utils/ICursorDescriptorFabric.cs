namespace ViewModel.Utils
{
    /// <summary>
    /// Makes the cursors the UI shows over its controls.
    /// </summary>
    public interface ICursorDescriptorFabric
    {
        ICursorDescriptor Create(CursorType cursorType);
    }
}

namespace FlashView.Controls
{
    /// <summary>
    /// Makes the cursor descriptors of one cursor stack.
    /// </summary>
    public interface ICursorDescriptorFabric
    {
        ICursorDescriptor Create(CursorType type);
    }
}

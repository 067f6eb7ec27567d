namespace ViewModel.Utils
{
    public interface ICursorDescriptor
    {
    }
}

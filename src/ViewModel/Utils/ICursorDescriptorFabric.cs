namespace ViewModel.Utils
{
    public interface ICursorDescriptorFabric
    {
    }
}

namespace ViewModel.Models
{
    public class LibraryConfig
    {
    }
}

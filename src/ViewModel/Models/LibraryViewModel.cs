namespace ViewModel.Models
{
    public class LibraryViewModel
    {
    }
}

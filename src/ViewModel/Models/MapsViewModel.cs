namespace ViewModel.Models
{
    public class MapsViewModel
    {
    }
}

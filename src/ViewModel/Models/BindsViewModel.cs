namespace ViewModel.Models
{
    public class BindsViewModel
    {
    }
}

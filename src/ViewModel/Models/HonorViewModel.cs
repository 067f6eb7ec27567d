namespace ViewModel.Models
{
    public class HonorViewModel
    {
    }
}

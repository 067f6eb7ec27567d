namespace ViewModel.Models
{
    public class LordViewModel
    {
    }
}

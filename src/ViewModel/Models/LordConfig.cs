namespace ViewModel.Models
{
    public class LordConfig
    {
    }
}

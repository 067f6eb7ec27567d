namespace ViewModel.Models
{
    public class GuardModeInfo
    {
    }
}

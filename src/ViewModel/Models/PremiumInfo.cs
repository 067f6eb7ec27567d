namespace ViewModel.Models
{
    public class PremiumInfo
    {
    }
}

namespace ViewModel.Models
{
    public class LordLevelRewardsInfo
    {
    }
}

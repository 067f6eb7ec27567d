namespace ViewModel
{
    public interface ITalentUpgradeCalculator
    {
    }
}

namespace ViewModel.Entities.MarketingEvents
{
    /// <summary>
    /// A period of the premium account on sale.
    /// </summary>
    public enum PremiumAccPeriodType
    {
        Short = 0,
        Medium = 1,
        Long = 2
    }
}

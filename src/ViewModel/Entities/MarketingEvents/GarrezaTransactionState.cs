namespace ViewModel.Entities.MarketingEvents
{
    /// <summary>
    /// The state of a gold purchase through Garreza.
    /// </summary>
    public enum GarrezaTransactionState
    {
        None = 0,
        Default = None,

        Processing = 1,
        RequestedByUser = Processing,

        Succeed = 2,

        Failed = 3,
        TimeOut = Failed
    }
}

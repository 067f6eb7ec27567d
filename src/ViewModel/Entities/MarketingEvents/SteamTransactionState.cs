namespace ViewModel.Entities.MarketingEvents
{
    /// <summary>
    /// The state of a gold purchase through Steam.
    /// </summary>
    public enum SteamTransactionState
    {
        Default = 0,
        AwaitingUserInput = 1,
        TimeOut = 2,
        SteamWindowTimeOut = 3
    }
}

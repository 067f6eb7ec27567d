namespace ViewModel.Entities.MarketingEvents
{
    /// <summary>
    /// A marketing event's state.
    /// </summary>
    public enum EventStatus
    {
        New = 0,

        Active = 1,
        Running = Active,

        Bought = 2,
        Hidden = 3
    }
}

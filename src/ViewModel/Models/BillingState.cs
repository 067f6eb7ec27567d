namespace ViewModel.Models
{
    /// <summary>
    /// Whether payments can be made.
    /// </summary>
    public enum BillingState
    {
        Offline = 0,

        Online = 1,
        Active = Online
    }
}

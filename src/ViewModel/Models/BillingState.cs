namespace ViewModel.Models
{
    /// <summary>
    /// Whether payments can be made.
    /// </summary>
    public enum BillingState
    {
        /// <summary>Payments work.</summary>
        Online = 0,
        Default = Online,
        Active = Online,

        /// <summary>Payments do not work now.</summary>
        Offline = 1
    }
}

namespace ModelData
{
    /// <summary>
    /// Whether the player's payment service is on.
    /// </summary>
    public enum Billing
    {
        None,
        Active,
    }
}

namespace CastleTypes
{
    /// <summary>
    /// What unbinding a talent from its hero costs.
    /// </summary>
    public class TalentsUnsoulboundPrice
    {
    }
}

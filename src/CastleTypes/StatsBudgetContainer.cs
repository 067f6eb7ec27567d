namespace CastleTypes
{
    /// <summary>
    /// How many stat points heroes and talents are worth.
    /// </summary>
    public class StatsBudgetContainer
    {
    }
}

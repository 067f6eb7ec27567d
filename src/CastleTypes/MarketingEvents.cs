namespace CastleTypes
{
    /// <summary>
    /// The offers and events shown to the player.
    /// </summary>
    public class MarketingEvents
    {
    }
}

namespace CastleTypes
{
    /// <summary>
    /// The hero the player plays a map with.
    /// </summary>
    public class OwnHeroOverride
    {
        public Hero hero;
    }
}

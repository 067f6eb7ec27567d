namespace CastleTypes
{
    /// <summary>
    /// Heroes a single-player map sets.
    /// </summary>
    public class SinglePlayerHeroesOverride
    {
        public OwnHeroOverride ownHero;
    }
}

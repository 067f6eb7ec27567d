namespace CastleTypes
{
    /// <summary>
    /// Heroes a map sets instead of the player's choice.
    /// </summary>
    public class MapHeroesOverride
    {
        public SinglePlayerHeroesOverride singlePlayer;
    }
}

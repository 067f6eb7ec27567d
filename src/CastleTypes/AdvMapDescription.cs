namespace CastleTypes
{
    /// <summary>
    /// A map the player can be matched on.
    /// </summary>
    public class AdvMapDescription : CastleDB_BaseItem
    {
        public string caption;
        public MapHeroesOverride heroesOverride;
        public ViewModel.Entities.MapType mapType;
    }
}

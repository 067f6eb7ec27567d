namespace CastleTypes
{
    /// <summary>
    /// A look a hero can wear.
    /// </summary>
    public class HeroSkin : CastleDB_BaseItem
    {
        public string caption;
        public int goldPrice;
    }
}

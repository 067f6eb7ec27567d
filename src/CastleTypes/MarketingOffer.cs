namespace CastleTypes
{
    /// <summary>
    /// An offer or action of the promotions window: how its entry and page show it, from which
    /// lord level and to which side (ANARCHY for both).
    /// </summary>
    public class MarketingOffer : CastleDB_BaseItem
    {
        public string title;
        public string text;
        public string slogan;
        public string icon;
        public string image;
        public string buttonText;
        public string cancelButtonText;
        public int minLordLevel;
        public bool isSpecial;
        public PlayerFraction fraction;
    }
}

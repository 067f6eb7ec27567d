using System.Collections.Generic;

namespace CastleTypes
{
    /// <summary>
    /// An offer of gold for money: how the promotions window shows it and the packs it sells.
    /// </summary>
    public class GoldOffer : CastleDB_BaseItem
    {
        public string title;
        public string text;
        public string icon;
        public string image;
        public List<GoldPack> packs;
    }
}

namespace CastleTypes
{
    /// <summary>
    /// An amount of gold on sale: the payment service's item id and the picture of its button.
    /// </summary>
    public class GoldPack
    {
        public int id;
        public string image;
    }
}

namespace ViewModel.Entities
{
    /// <summary>
    /// A look a hero can wear.
    /// </summary>
    public class HeroSkin
    {
        public string Name { get; set; }

        public string Image { get; set; }

        public int GoldPrice { get; set; }

        public bool IsBought { get; set; }

        /// <summary>
        /// Whether the skin is offered (a skin not on sale stays hidden until bought).
        /// </summary>
        public bool IsVisible { get; set; }
    }
}

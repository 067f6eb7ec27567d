using ViewModel.Primitives;

namespace ViewModel.Entities
{
    /// <summary>
    /// A named text style the UI's formatted texts can use.
    /// </summary>
    public class TextStyle
    {
        public string Name { get; set; }

        public Color Color { get; set; }

        public Color GlowColor { get; set; }

        public int FontSize { get; set; }

        public bool IsBold { get; set; }

        public bool IsItalic { get; set; }
    }
}

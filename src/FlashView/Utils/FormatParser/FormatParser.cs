namespace FlashView.Utils.FormatParser
{
    using System.Collections.Generic;

    using UnityEngine;

    /// <summary>
    /// The styles and images that formatted text names, filled from the static data.
    /// </summary>
    public class FormatParser
    {
        private static readonly Dictionary<string, Flash.Style> _predefinedStyles = new Dictionary<string, Flash.Style>();
        private static readonly Dictionary<string, Texture2D> _predefinedImages = new Dictionary<string, Texture2D>();

        /// <summary>
        /// Text styles by name.
        /// </summary>
        public static Dictionary<string, Flash.Style> PredefinedStyles
        {
            get { return _predefinedStyles; }
        }

        /// <summary>
        /// Images by name.
        /// </summary>
        public static Dictionary<string, Texture2D> PredefinedImages
        {
            get { return _predefinedImages; }
        }
    }
}

using System.Collections.Generic;

namespace CastleTypes
{
    /// <summary>
    /// The UI's texts and styles.
    /// </summary>
    public class UIRoot
    {
        public List<UISubstitute> substitutes;
        public List<UITextStyle> textStyles;
        public List<UIImageStyle> imageStyles;
    }
}

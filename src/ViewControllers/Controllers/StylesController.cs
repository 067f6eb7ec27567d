/*
 * Copies the design data's text and image styles into view-model styles and hands both lists to
 * the dispatcher in a single call from the constructor. Colors are converted component by
 * component, while names, sizes, flags and paths pass through unchanged. Nothing is kept after
 * construction, so later changes to the design data don't reach the screen.
 */
using System.Collections.Generic;
using CastleTypes;
using ViewModel;
using ViewModel.Entities;
using Color = ViewModel.Primitives.Color;

namespace ViewControllers.Controllers
{
    /// <summary>
    /// Hands the design data's text and image styles to the screen's formatted texts once, when
    /// the interface is built.
    /// </summary>
    public class StylesController
    {
        public StylesController(IComponentsAccessor accessors, IGameScreenDispatcher dispatcher, UIRoot uiRoot)
        {
            var textStyles = new List<TextStyle>();
            foreach (UITextStyle style in uiRoot.textStyles)
            {
                textStyles.Add(new TextStyle
                {
                    Name = style.name,
                    Color = ToColor(style.color),
                    GlowColor = ToColor(style.glowColor),
                    FontSize = style.fontSize,
                    IsBold = style.bold,
                    IsItalic = style.italic
                });
            }

            var imageStyles = new List<ImageStyle>();
            foreach (UIImageStyle style in uiRoot.imageStyles)
            {
                imageStyles.Add(new ImageStyle { Name = style.name, ImagePath = style.imagePath });
            }

            dispatcher.InitFontStyles(textStyles, imageStyles);
        }

        /// <summary>
        /// The four channels keep their r, g, b, a order and are not scaled.
        /// </summary>
        private static Color ToColor(ColorRGBA color)
        {
            return new Color(color.r, color.g, color.b, color.a);
        }
    }
}

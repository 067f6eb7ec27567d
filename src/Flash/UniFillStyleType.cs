/*
 * Six fill style kinds valued 0 to 5: solid, bitmap, three gradients and repeating bitmap.
 */
namespace Flash
{
    public enum UniFillStyleType
    {
        UniSolidFill,
        UniBitmapFill,
        UniLinearGradientFill,
        UniRadialGradientFill,
        UniFocalRadialGradientFill,
        UniRepeatingBitmapFill,
    }
}

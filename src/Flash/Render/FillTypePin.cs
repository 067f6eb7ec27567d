/*
 * Three fill kinds, Solid, Bitmap and RadialGradient, valued 0 to 2.
 */
namespace Flash.Render
{
    public enum FillTypePin
    {
        Solid,
        Bitmap,
        RadialGradient
    }
}

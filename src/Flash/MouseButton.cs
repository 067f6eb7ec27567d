/*
 * Mouse buttons Left, Right and Middle, plus None, valued 0 to 3.
 */
namespace Flash
{
    public enum MouseButton
    {
        Left,
        Right,
        Middle,
        None
    }
}

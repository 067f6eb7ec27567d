/*
 * Two mouse cursor kinds: Arrow is 0 and Text is 1.
 */
namespace Flash
{
    public enum MouseCursorType
    {
        Arrow,
        Text
    }
}

namespace FlashView.Controls
{
    /// <summary>
    /// The mouse cursors the interface switches to for its modes.
    /// </summary>
    public enum CursorType
    {
        Hand,
        Link,
        DeleteSmall,
        FORTUNE,
        BROOM,
        RAKE
    }
}

namespace ViewModel.Utils
{
    /// <summary>
    /// A mouse cursor the UI asks for.
    /// </summary>
    public enum CursorType
    {
        Hand = 0,
        Link = Hand,

        /// <summary>Deleting talents.</summary>
        RAKE = 1,
        DeleteSmall = RAKE,

        /// <summary>Upgrading a talent.</summary>
        FORTUNE = 2,

        /// <summary>Unbinding a talent.</summary>
        BROOM = 3
    }
}

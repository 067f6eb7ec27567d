namespace ViewModel
{
    /// <summary>
    /// Shows an error to the player.
    /// </summary>
    public interface IErrorHandler
    {
        /// <summary>
        /// A fatal error ends the session after the player read it.
        /// </summary>
        void ShowError(string errorText, bool isFatalError);
    }
}

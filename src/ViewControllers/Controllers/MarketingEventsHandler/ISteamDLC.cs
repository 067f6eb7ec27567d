namespace ViewControllers.Controllers.MarketingEventsHandler
{
    /// <summary>
    /// The game's Steam add-on.
    /// </summary>
    public interface ISteamDLC
    {
        /// <summary>
        /// Opens the add-on's page in the Steam overlay.
        /// </summary>
        void OpenDLC();
    }
}

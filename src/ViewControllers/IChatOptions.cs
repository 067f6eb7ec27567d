namespace ViewControllers
{
    /// <summary>
    /// The player's chat settings.
    /// </summary>
    public interface IChatOptions
    {
        /// <summary>
        /// Whether chat text goes through the bad words filter.
        /// </summary>
        bool UseBadwordsFilter { get; }
    }
}

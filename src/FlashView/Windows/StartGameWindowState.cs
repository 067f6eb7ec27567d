namespace FlashView.Windows
{
    /// <summary>
    /// Enum of StartGameWindow states
    /// </summary>
    public enum StartGameWindowState
    {
        /// <summary>Start game state
        /// </summary>
        StartGame = 0,

        /// <summary>Tambur state
        /// </summary>
        Tambur = 1
    }
}

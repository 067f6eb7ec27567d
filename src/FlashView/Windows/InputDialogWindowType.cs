namespace FlashView.Windows
{
    /// <summary>
    /// Специализация окна на нужные задачи
    /// </summary>
    public enum InputDialogWindowType
    {
        /// <summary>
        /// Explicit numbers; ChangeFraction is 2 here but 1 in AccountChangeType.
        /// </summary>
        ResetAccount = 0,
        ChangeNick = 1,
        ChangeFraction = 2,
        DestroyGuild = 3
    }
}

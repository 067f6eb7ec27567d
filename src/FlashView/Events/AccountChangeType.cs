namespace FlashView.Events
{
    /// <summary>
    /// Тип смены аккаунта
    /// </summary>
    internal enum AccountChangeType
    {
        /// <summary>
        /// Order differs from InputDialogWindowType: ChangeFraction is 1 here and 2 there, so map
        /// by name.
        /// </summary>
        ResetAccount,
        ChangeFraction,
        ChangeNickName
    }
}

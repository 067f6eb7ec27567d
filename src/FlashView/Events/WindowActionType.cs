namespace FlashView.Events
{
    /// <summary>
    /// Тип свича окна
    /// </summary>
    internal enum WindowActionType
    {
        /// <summary>
        /// Close is 0, so an unset action type means Close.
        /// </summary>
        Close,
        Open,
        Switch
    }
}

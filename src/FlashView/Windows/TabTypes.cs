namespace FlashView.Windows
{
    /// <summary>
    /// Целевые вкладки таверны
    /// </summary>
    internal enum TabTypes
    {
        /// <summary>
        /// Главная вкладка
        /// </summary>
        Main,
        
        /// <summary>
        /// Хайринг
        /// </summary>
        Bank,

        /// <summary>
        /// Нанять нового героя
        /// </summary>
        Upgrade
    }
}

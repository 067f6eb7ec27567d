namespace FlashView.Controls.Bath
{
    /// <summary>
    /// Состояние блока "Начать" - "Закончить" основного экрана бани
    /// </summary>
    public enum StartFinishBlockState
    {
        /// <summary>
        /// Начало работы с куклой
        /// </summary>
        Start,

        /// <summary>
        /// Ускорение процесса обработки куклы
        /// </summary>
        HurryUp,

        /// <summary>
        /// Куклу пора забирать
        /// </summary>
        Collect,

        /// <summary>
        /// Задача - заполнить книгу рецептов
        /// </summary>
        Fill
    }
}

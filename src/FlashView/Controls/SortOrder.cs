namespace FlashView.Controls
{
    /// <summary>
    /// Описывает направление сортировки.
    /// </summary>
    internal enum SortOrder
    {
        /// <summary>
        /// Указывает на то, что элементы должны быть отсортированы в направлении от меньшего к большему (по возрастанию).
        /// </summary>
        Ascending,

        /// <summary>
        /// Указывает на то, что элементы должны быть отсортированы в направлении от большего к меньшему (по убыванию).
        /// </summary>
        Descending,

        /// <summary>
        /// The short name SortButton uses for Descending.
        /// </summary>
        Desc = Descending
    }
}

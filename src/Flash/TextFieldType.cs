namespace Flash
{
    /// <summary>
    /// Указывает тип текстового поля
    /// </summary>
    public enum TextFieldType
    {
        /// <summary>
        /// Текстовое поле для отображения динамического текста
        /// </summary>
        Dynamic,

        /// <summary>
        /// Текстовое поле, в котором текст можно менять на протяжении работы приложения
        /// </summary>
        Input,

        /// <summary>
        /// Текстовое поле используется исключительно для отображения неизменяемого текста
        /// </summary>
        ReadOnly,

        /// <summary>
        /// The name some callers use for a field that shows text and takes none.
        /// </summary>
        Label
    }
}

namespace FlashView.Utils
{
    /// <summary>
    /// Представляет результат валидации строки с именем игрока
    /// </summary>
    public enum UserValidationResult
    {
        /// <summary>
        /// Значение сохранено в строке EntryValue
        /// </summary>
        Ok,

        /// <summary>
        /// Длина не в диапазоне от 2 до 40
        /// </summary>
        BadLenght,

        /// <summary>
        /// Имя содержит запрещенные символы
        /// </summary>
        UnallowedChars,

        /// <summary>
        /// Строка пуста
        /// </summary>
        NameIsEmpty
    }
}

namespace Flash.Controls
{
    /// <summary>
    /// Определяет размер изображения в PictureBox
    /// </summary>
    public enum ImageSizeMode
    {
        /// <summary>
        /// Cоздает компонент с размерами, равными размеру изображения, независимо от того, являются ли они настроенными для свойства Size.
        /// </summary>
        AutoSize,

        /// <summary>
        /// Растягивает изображение, чтобы оно уместилось по размеру PictureBox.
        /// </summary>
        Stretch,

        /// <summary>
        /// Сохраняет размер изображения и размер компонента равными в случае одновременного увеличения.
        /// </summary>
        StretchToCurrent
    }
}

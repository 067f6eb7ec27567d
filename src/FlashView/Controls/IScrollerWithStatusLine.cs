namespace FlashView.Controls
{
    /// <summary>
    /// Контрол, который поддреживает прокручивание списоков, 
    /// и предоставляет доступ к своей "статусной строке" 
    /// </summary>
    public interface IScrollerWithStatusLine
    {
        /// <summary>
        /// Устанавливает статусный текст под списком тамбуров в панели выбора базы
        /// </summary>
        void SetStatusLine(string statusLine);
    }
}

namespace FlashView.DragNDrop
{
    /// <summary>
    /// Highlights possible drop targets during Drag'n'Drop
    /// </summary>
    internal interface IDropHeroHighlight
    {
        /// <summary>
        /// Start highlighting
        /// </summary>
        void StartHightligh();

        /// <summary>
        /// Stop highlighting
        /// </summary>
        void StopHightligh();
    }
}

namespace FlashView.DragNDrop
{
    /// <summary>
    /// Highlights points that shows necessary talenst level
    /// for drop to the target
    /// </summary>
    internal interface IDropTalentLevelHighlighter
    {
        /// <summary>
        /// show turns the highlight on or off for the given talent level.
        /// </summary>
        void HightlightLevel(bool show, int level);
    }
}

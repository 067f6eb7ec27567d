namespace ViewModel
{
    /// <summary>
    /// A moment of the UI the logic side waits for (for example to start a quest script).
    /// </summary>
    public enum OpenWindowConditionType
    {
        /// <summary>The castle screen has started.</summary>
        AtControlScreen = 0
    }
}

namespace ViewModel
{
    /// <summary>
    /// The screen shown while the player waits in the login queue.
    /// </summary>
    public interface IQueueForLoginDispatcher : IErrorHandler
    {
        /// <summary>
        /// Shows the place in the queue and the seconds left.
        /// </summary>
        void SetQueueCountAndTime(int count, int time);

        void SetInfoElementsVisibility(bool isVisible);
    }
}

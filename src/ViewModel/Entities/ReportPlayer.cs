namespace ViewModel.Entities
{
    /// <summary>
    /// A complaint about a player, as the lord filled it in.
    /// </summary>
    public class ReportPlayer
    {
        public ReportPlayer(long userId, int reportType, string text)
        {
            UserId = userId;
            ReportType = reportType;
            Text = text;
        }

        public long UserId { get; private set; }

        /// <summary>
        /// One of the complaint kinds the lord's view model offers.
        /// </summary>
        public int ReportType { get; private set; }

        public string Text { get; private set; }
    }
}

namespace ViewModel.Models
{
    /// <summary>
    /// Who waits in the matchmaking, by faction.
    /// </summary>
    public class MatchStatistics
    {
        public MatchStatistics()
        {
            DoctTeam = new TeamStatistics();
            AdornianTeam = new TeamStatistics();
        }

        public TeamStatistics DoctTeam { get; set; }

        public TeamStatistics AdornianTeam { get; set; }
    }
}

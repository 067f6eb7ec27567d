namespace ViewModel.Models
{
    /// <summary>
    /// How many players of a faction wait in the matchmaking, by the size of their group.
    /// </summary>
    public class TeamStatistics
    {
        public int OnePersonCount { get; set; }

        public int TwoPersonTeamCount { get; set; }

        public int ThreePersonTeamCount { get; set; }

        public int FourPersonTeamCount { get; set; }

        public int FivePersonTeamCount { get; set; }

        public int Total { get; set; }
    }
}

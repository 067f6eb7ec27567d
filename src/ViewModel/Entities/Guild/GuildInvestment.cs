using System;

namespace ViewModel.Entities.Guild
{
    /// <summary>
    /// A gift of resources to the guild.
    /// </summary>
    public class GuildInvestment
    {
        /// <summary>
        /// The member who gave.
        /// </summary>
        public Player Friend { get; set; }

        public int Amount { get; set; }

        public DateTime Timestamp { get; set; }
    }
}

using ViewModel.Utils;

namespace ViewModel.Entities
{
    /// <summary>
    /// The guild's talent bank and its limits.
    /// </summary>
    public class GuildBank : NotifiesList<Talent>
    {
        /// <summary>
        /// How many talents the bank holds.
        /// </summary>
        public int Limit { get; set; }

        /// <summary>
        /// How many talents a member may take a day.
        /// </summary>
        public int TakeTalentLimit { get; set; }

        /// <summary>
        /// How many talents a member may put in a day.
        /// </summary>
        public int DonateTalentLimit { get; set; }

        public bool IsBankOverflowed
        {
            get { return Count > Limit; }
        }
    }
}

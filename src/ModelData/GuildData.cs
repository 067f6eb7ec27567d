using ModelData.BasicTypes;

namespace ModelData
{
    /// <summary>
    /// The lord's guild as the server sends it apart from the model.
    /// </summary>
    public class GuildData : ModelDataObject
    {
        /// <summary>
        /// The resources the members gave to the guild.
        /// </summary>
        public Keeper<GuildInvestEvent> InvestStatistics;
        public string shortName;
        public string fullName;
        public string messageOfTheDay;
        public Keeper<GuildMember> Members;
        /// <summary>
        /// The talents in the guild's bank.
        /// </summary>
        public Keeper<GuildTalent> Bank;
        public int level;
        public int experience;
        public int rating;
        public int ratingToday;
        public int ratingYesterday;
        public int clanWarRating;
        public int place;
        public string emblemUrl;
        /// <summary>
        /// When (seconds since 1970, UTC) the guild premium can be started again.
        /// </summary>
        public long nextPremiumTime;
        public bool canStartPremium;

        public GuildData()
        {
            InvestStatistics = new Keeper<GuildInvestEvent>(this, "InvestStatistics");
            Members = new Keeper<GuildMember>(this, "Members");
            Bank = new Keeper<GuildTalent>(this, "Bank");
        }
    }
}

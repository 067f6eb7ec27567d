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

        public GuildData()
        {
            InvestStatistics = new Keeper<GuildInvestEvent>(this, "InvestStatistics");
            Members = new Keeper<GuildMember>(this, "Members");
        }
    }
}

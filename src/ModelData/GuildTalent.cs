using ModelData.BasicTypes.Base;

namespace ModelData
{
    /// <summary>
    /// A talent in the guild's bank: a talent as the lord's are, and the member who gave it.
    /// </summary>
    public class GuildTalent : Talent
    {
        public long owner;
    }
}

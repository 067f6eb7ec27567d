using ModelData.BasicTypes.Base;

namespace ModelData
{
    /// <summary>
    /// A player in the lord's guild.
    /// </summary>
    public class GuildMember : ModelDataItem
    {
        public Friend Person;

        public GuildMember()
        {
            Person = new Friend();
        }
    }
}

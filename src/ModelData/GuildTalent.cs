using ModelData.BasicTypes.Base;

namespace ModelData
{
    /// <summary>
    /// A talent in the guild's bank.
    /// </summary>
    public class GuildTalent : ModelDataItem
    {
    }
}

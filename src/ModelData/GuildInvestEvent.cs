using ModelData.BasicTypes.Base;

namespace ModelData
{
    /// <summary>
    /// One gift of resources to the guild: who gave (auid), how much and when (seconds since
    /// 1970, UTC).
    /// </summary>
    public class GuildInvestEvent : ModelDataItem
    {
        public long auid;
        public int amount;
        public long timestamp;
    }
}

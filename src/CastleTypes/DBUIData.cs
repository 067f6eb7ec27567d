using System.Collections.Generic;

namespace CastleTypes
{
    /// <summary>
    /// What the UI shows about stats, force, reports, chat and key binds.
    /// </summary>
    public class DBUIData
    {
        public List<StatTooltip> charStatTooltips;
        public ForceColors forceColors;
        public List<string> reportTypes;
        public List<ChatChannelDescription> chatChannelDescriptions;
        public ColorRGBA adminMessageColor;
        public List<BindDescription> binds;
    }
}

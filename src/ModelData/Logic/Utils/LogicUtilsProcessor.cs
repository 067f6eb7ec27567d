using Lobby.Tools;

namespace ModelData.Logic.Utils
{
    /// <summary>
    /// Finds the design data behind the model's quests.
    /// </summary>
    public static class LogicUtilsProcessor
    {
        /// <summary>
        /// The quest record with that Id, or null.
        /// </summary>
        public static CastleTypes.Quest GetStaticQuest(int persistentId)
        {
            return StaticDataCache.Get<CastleTypes.Quest>(persistentId);
        }
    }
}

using CastleTypes;
using Lobby.Tools;

namespace ModelData.Logic.Utils
{
    /// <summary>
    /// Finds the design data behind the model's buildings.
    /// </summary>
    public static class ConstructionUtils
    {
        /// <summary>
        /// The plan of the building, or null for no building or a plan the data lacks.
        /// </summary>
        public static Constructon GetStaticConstruction(Construction construction)
        {
            if (construction == null)
            {
                return null;
            }
            return StaticDataCache.Get<Constructon>(construction.PersistentId);
        }
    }
}

using System.Collections.Generic;
using CastleTypes;
using ModelData;
using ModelData.Logic.Utils;
using UnityEngine;

namespace Lobby.Tools
{
    /// <summary>
    /// Helpers of the client; this part serves the player's buildings and their plans.
    /// </summary>
    public static partial class Utils
    {
        /// <summary>
        /// The building's plan, or null when the design data lacks it.
        /// </summary>
        public static Constructon GetPlan(this Construction construction)
        {
            return ConstructionUtils.GetStaticConstruction(construction);
        }

        public static bool IsDecoration(this Construction construction)
        {
            return construction.GetPlan().IsDecoration();
        }

        /// <summary>
        /// What buying the plan costs: the price of its first level.
        /// </summary>
        public static CastleTypes.ResourceTable GetBuyPrice(this Constructon plan, ConfigData config)
        {
            return plan.Levels[0].Price;
        }

        /// <summary>
        /// Where footprint cell (x, y) of a building turned by pitch degrees lies from its cell
        /// (0, 0), in map sections: Key along the columns, Value along the rows. The cell turns with
        /// the building's model, e.g. at 90 degrees cell (1, 0) lies at (0, -1).
        /// </summary>
        public static KeyValuePair<int, int> ConstructionToMapIndexesAddendums(int x, int y, int pitch)
        {
            Vector3 turned = Quaternion.Euler(0, pitch, 0) * (Right * x + Forward * y);
            return new KeyValuePair<int, int>(Mathf.RoundToInt(Vector3.Dot(turned, Right)), Mathf.RoundToInt(Vector3.Dot(turned, Forward)));
        }

        /// <summary>
        /// The centre of the key section (the footprint's cell (0, 0)) under a building model
        /// placed at the transform: the offset leads from the pivot along the model's own axes, and
        /// its y is the pivot's height over the ground.
        /// </summary>
        public static Vector3 GetKeySectionWorldPosition(this Transform transform, Vector3 offset)
        {
            return transform.position + transform.right * offset.x + transform.forward * offset.z - Vector3.up * offset.y;
        }

        public static Quaternion GetConstructionWorldRotation(this Construction construction)
        {
            return Quaternion.Euler(0, construction.Position.Pitch, 0);
        }
    }
}

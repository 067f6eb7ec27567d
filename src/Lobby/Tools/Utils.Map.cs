using System.Collections.Generic;
using CastleTypes;
using Flash;
using ModelData;
using UnityEngine;

namespace Lobby.Tools
{
    /// <summary>
    /// Helpers of the client; this part places the player's buildings on the castle's map.
    /// </summary>
    public static partial class Utils
    {
        /// <summary>
        /// The map section at that column and row, or null off the opened map.
        /// </summary>
        public static MapSection GetSection(int x, int y)
        {
            return Accessor.MapController.GetSection(x, y);
        }

        /// <summary>
        /// Where the building's model stands: its key section's centre, back along the turned
        /// offset to the pivot, raised by the offset's y.
        /// </summary>
        public static Vector3 GetConstructionWorldPosition(this Construction construction)
        {
            Vector3 offset = construction.GetPlan().GetOffset();
            Vector3 keySection = Accessor.MapController.GetSectionCenterVec3(construction.Position.X, construction.Position.Y);
            Quaternion rotation = construction.GetConstructionWorldRotation();
            return keySection - rotation * new Vector3(offset.x, 0, offset.z) + Vector3.up * offset.y;
        }

        /// <summary>
        /// True when every cell of the plan's footprint at that position falls on an opened
        /// section that is free: free for decorations for a decoration, free for buildings
        /// otherwise (a decoration there is moved to the pocket).
        /// </summary>
        public static bool CanBePlaced(this Constructon plan, ConstructionPosition position)
        {
            return plan.CanBePlaced(position, null);
        }

        /// <summary>
        /// As above, with the sections that the moved construction holds counted as free.
        /// </summary>
        public static bool CanBePlaced(this Constructon plan, ConstructionPosition position, Construction moved)
        {
            byte[,] footprint = plan.GetConstructionSections();
            for (int i = 0; i < footprint.GetLength(0); i++)
            {
                for (int j = 0; j < footprint.GetLength(1); j++)
                {
                    if (footprint[i, j] == 0)
                    {
                        continue;
                    }

                    var addendums = ConstructionToMapIndexesAddendums(i, j, position.Pitch);
                    MapSection section = GetSection(position.X + addendums.Key, position.Y + addendums.Value);
                    if (section == null)
                    {
                        return false;
                    }
                    bool held = moved != null && (section.CurrentBuilding == moved || section.CurrentDecor == moved);
                    if (!held && (plan.IsDecoration() ? !section.isOpenForDecor : !section.isOpenForBuilding))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// The listed cells (column, row) as a surface of the same size: they are set, all the
        /// others clear; cells off the surface are left out.
        /// </summary>
        public static void ToBitSurface(this List<KeyValuePair<int, int>> cells, ref BitSurface surface)
        {
            surface = new BitSurface(surface.Width, surface.Height);
            foreach (KeyValuePair<int, int> cell in cells)
            {
                if (cell.Key >= 0 && cell.Value >= 0 && cell.Key < surface.Width && cell.Value < surface.Height)
                {
                    surface[cell.Key, cell.Value] = true;
                }
            }
        }

        /// <summary>
        /// Whether the building fits where the model says it stands.
        /// </summary>
        public static bool CanBePlaced(this Construction construction)
        {
            return construction.GetPlan().CanBePlaced(construction.Position);
        }
    }
}

using System.Collections.Generic;
using UnityEngine;

namespace CastleTypes
{
    /// <summary>
    /// A building plan: what the player can build in the castle, its levels, its models and the
    /// sections it takes on the map.
    /// </summary>
    public class Constructon : CastleDB_BaseItem
    {
        public string Caption;
        public string Tooltip;
        public string UpgradeTooltip;
        public EConstructionType Type;

        /// <summary>
        /// Resources folder of the building's models, one a visual stage.
        /// </summary>
        public string ModelsPath;
        public List<ConstructionLevel> Levels;

        /// <summary>
        /// The lord level the building can be built from.
        /// </summary>
        public int LevelRequired;

        /// <summary>
        /// How many of it may stand; -1 for no limit.
        /// </summary>
        public int MaxCount = -1;
        public bool SupportVisualGradesChanging;

        /// <summary>
        /// Levels at which the next visual stage starts; empty spreads the stages evenly.
        /// </summary>
        public List<int> VisualChangingLevels;

        /// <summary>
        /// Footprint, Sections[x][y]: 0 free, 1 taken with room for decorations under it, 2 taken
        /// wholly.
        /// </summary>
        public List<List<int>> Sections;

        /// <summary>
        /// From the model's pivot to the centre of its footprint cell (0, 0), in world units.
        /// </summary>
        public Vec3 Offset;

        public bool IsDecoration()
        {
            return Type == EConstructionType.Decoration;
        }

        /// <summary>
        /// The footprint as a [x, y] grid.
        /// </summary>
        public byte[,] GetConstructionSections()
        {
            byte[,] sections = new byte[Sections.Count, Sections[0].Count];
            for (int x = 0; x < Sections.Count; x++)
            {
                for (int y = 0; y < Sections[x].Count; y++)
                {
                    sections[x, y] = (byte)Sections[x][y];
                }
            }
            return sections;
        }

        public Vector3 GetOffset()
        {
            return new Vector3(Offset.x, Offset.y, Offset.z);
        }
    }
}

using CastleTypes;
using UnityEngine;

namespace Lobby.Tools
{
    /// <summary>
    /// Helpers of the client; this part serves the map and building records of the design data.
    /// </summary>
    public static partial class Utils
    {
        /// <summary>
        /// The map's axes: section columns run along Right, rows along Forward.
        /// </summary>
        public static readonly Vector3 Right = Vector3.right;
        public static readonly Vector3 Forward = Vector3.forward;

        public static Vector3 Convert(Vec3 vector)
        {
            return new Vector3(vector.x, vector.y, vector.z);
        }

        /// <summary>
        /// The set as a [x, y] grid just large enough for its sections, true where a section is
        /// open.
        /// </summary>
        public static bool[,] GetSections(SectionsSet sectionsSet)
        {
            int width = 0;
            int height = 0;
            foreach (SectionIndex section in sectionsSet.Sections)
            {
                width = Mathf.Max(width, section.x + 1);
                height = Mathf.Max(height, section.y + 1);
            }

            bool[,] sections = new bool[width, height];
            foreach (SectionIndex section in sectionsSet.Sections)
            {
                sections[section.x, section.y] = true;
            }
            return sections;
        }

        public static byte[,] GetConstructionSections(Constructon construction)
        {
            return construction.GetConstructionSections();
        }
    }
}

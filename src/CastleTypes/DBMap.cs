using System.Collections.Generic;

namespace CastleTypes
{
    /// <summary>
    /// The castle's territory: a grid of square sections from MapCenter along +x and +z, opened
    /// grade by grade.
    /// </summary>
    public class DBMap : CastleDB_BaseItem
    {
        public Vec3 MapCenter;

        /// <summary>
        /// Columns and rows of the whole grid.
        /// </summary>
        public Vec2 MapSize;
        public float SectionSize;
        public List<MapGrade> Grades;
    }
}

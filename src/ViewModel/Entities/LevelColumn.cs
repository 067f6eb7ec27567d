namespace ViewModel.Entities
{
    /// <summary>
    /// A cell of a hero's talent set: the talent level (row) and the column.
    /// </summary>
    public struct LevelColumn
    {
        /// <summary>
        /// No cell.
        /// </summary>
        public static readonly LevelColumn InvalidPosition = new LevelColumn { Level = -1, Column = -1 };

        public int Level { get; set; }

        public int Column { get; set; }

        public static bool operator ==(LevelColumn a, LevelColumn b)
        {
            return a.Level == b.Level && a.Column == b.Column;
        }

        public static bool operator !=(LevelColumn a, LevelColumn b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            return obj is LevelColumn && this == (LevelColumn)obj;
        }

        public override int GetHashCode()
        {
            return Level * 31 + Column;
        }
    }
}

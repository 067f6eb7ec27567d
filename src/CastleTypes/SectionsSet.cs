using System.Collections.Generic;

namespace CastleTypes
{
    /// <summary>
    /// The map sections open for building, as the map editor exports them.
    /// </summary>
    public class SectionsSet
    {
        public List<SectionIndex> Sections;
    }
}

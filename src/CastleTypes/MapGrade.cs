namespace CastleTypes
{
    /// <summary>
    /// One stage of the castle's territory.
    /// </summary>
    public class MapGrade
    {
        public string Caption;
        public SectionsSet Sections;
    }
}

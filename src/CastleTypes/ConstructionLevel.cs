namespace CastleTypes
{
    /// <summary>
    /// One level of a building: what reaching it costs. The first level's price buys the building.
    /// </summary>
    public class ConstructionLevel
    {
        public ResourceTable Price;
    }
}

namespace ViewModel.Entities
{
    /// <summary>
    /// The kind of a map.
    /// </summary>
    public enum MapType
    {
        None = 0,
        Pvp = 1,
        Pve = 2,
        Raid = 3
    }
}

namespace ViewModel.Entities
{
    /// <summary>
    /// How a player is related to the lord (flags).
    /// </summary>
    [System.Flags]
    public enum PlayerRelationType
    {
        None = 0,
        Friends = 1
    }
}

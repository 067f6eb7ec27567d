namespace ViewModel.Entities
{
    /// <summary>
    /// A tab of the construction panel a building plan is shown on.
    /// </summary>
    public enum ConstructionTabType
    {
        Tower = 0,
        Pocket = 1,

        /// <summary>Plans that are no longer shown.</summary>
        Deleted = 2
    }
}

namespace CastleTypes
{
    /// <summary>
    /// A tab of the building plans window.
    /// </summary>
    public class ConstructionTabDesc
    {
        /// <summary>
        /// The view's ConstructionTabType: 0 the tower's plans, 1 the pocket.
        /// </summary>
        public int TabType;
        public string IconPath;
        public string Tooltip;
    }
}

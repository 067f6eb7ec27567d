namespace ViewModel.Entities.BuildingPlans
{
    /// <summary>
    /// A tab of the construction panel.
    /// </summary>
    public class ConstructionTabsDescription
    {
        public ConstructionTabType TabType { get; set; }

        public string IconPath { get; set; }

        public string Tooltip { get; set; }
    }
}

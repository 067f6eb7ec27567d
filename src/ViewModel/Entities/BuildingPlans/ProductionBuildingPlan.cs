namespace ViewModel.Entities.BuildingPlans
{
    /// <summary>
    /// The plan of a production building.
    /// </summary>
    public class ProductionBuildingPlan : BuildingPlan
    {
        /// <summary>
        /// Whether the building's levels add friend slots.
        /// </summary>
        public bool IsFriendAddBustByLevel { get; set; }
    }
}

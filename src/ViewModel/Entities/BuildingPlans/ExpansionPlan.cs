namespace ViewModel.Entities.BuildingPlans
{
    /// <summary>
    /// A plan that widens the castle territory.
    /// </summary>
    public class ExpansionPlan : BuildingPlan
    {
        /// <summary>
        /// The territory level the expansion leads to.
        /// </summary>
        public int ExpansionLevel { get; set; }
    }
}

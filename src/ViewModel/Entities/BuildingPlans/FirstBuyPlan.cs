namespace ViewModel.Entities.BuildingPlans
{
    /// <summary>
    /// The plan of the first-purchase building.
    /// </summary>
    public class FirstBuyPlan : BuildingPlan
    {
    }
}

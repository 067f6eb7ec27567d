namespace ViewModel.Entities.BuildingPlans
{
    /// <summary>
    /// What a click on the castle map does.
    /// </summary>
    public enum BuildingMode
    {
        Idle = 0,
        None = Idle,

        Build = 1,
        FirstBuy = 2,
        Move = 3,
        Rotate = 4,
        Sell = 5,
        StoreInPocket = 6
    }
}

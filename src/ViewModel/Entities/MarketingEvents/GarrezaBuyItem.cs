namespace ViewModel.Entities.MarketingEvents
{
    /// <summary>
    /// An amount of gold on sale through Garreza.
    /// </summary>
    public class GarrezaBuyItem
    {
        public string Image { get; set; }
    }
}

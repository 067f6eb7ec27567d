namespace ViewModel.Entities.MarketingEvents
{
    /// <summary>
    /// An amount of gold on sale through Steam.
    /// </summary>
    public class SteamBuyItem
    {
        public string Image { get; set; }
    }
}

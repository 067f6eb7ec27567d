/*
 * UI event carrying a Steam item to buy, plus a data-free event that asks for the Steam DLC to be
 * opened.
 */
namespace FlashView.Events
{
    using ViewModel.Entities.MarketingEvents;

    internal class BuySteamItemEvent : UiEvent
    {
        public BuySteamItemEvent(SteamBuyItem steamBuyItem)
        {
            SteamBuyItem = steamBuyItem;
        }

        public SteamBuyItem SteamBuyItem { get; set; }
    }

    internal class OpenSteamDLCEvent : UiEvent
    {
    }
}

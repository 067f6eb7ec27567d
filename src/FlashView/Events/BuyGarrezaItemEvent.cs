/*
 * UI event carrying a Garreza item to buy; unlike most events here, its property has a public
 * setter.
 */
namespace FlashView.Events
{
    using ViewModel.Entities.MarketingEvents;

    internal class BuyGarrezaItemEvent : UiEvent
    {
        public BuyGarrezaItemEvent(GarrezaBuyItem garrezaBuyItem)
        {
            GarrezaBuyItem = garrezaBuyItem;
        }

        public GarrezaBuyItem GarrezaBuyItem { get; set; }
    }
}

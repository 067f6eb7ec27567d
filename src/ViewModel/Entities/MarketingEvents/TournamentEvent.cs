/*
 * View model for a tournament ticket offer: a silver price, a gold price, a flag for the buy
 * buttons and the tournament's link, each a backing field written through the base
 * MarketingEvent's Set.
 */
namespace ViewModel.Entities.MarketingEvents
{
    /// <summary>
    /// The offer of a tournament ticket.
    /// </summary>
    public class TournamentEvent : MarketingEvent
    {
        private int _silverPrice;
        private int _goldPrice;
        private bool _isNeedToShowButtons;
        private string _tournamentUrl;

        /// <summary>
        /// Both prices are kept side by side as plain ints; nothing here checks them against each
        /// other or against zero.
        /// </summary>
        public int SilverPrice
        {
            get { return _silverPrice; }
            set { Set(ref _silverPrice, value); }
        }

        public int GoldPrice
        {
            get { return _goldPrice; }
            set { Set(ref _goldPrice, value); }
        }

        /// <summary>
        /// Whether the ticket can be bought now.
        /// </summary>
        public bool IsNeedToShowButtons
        {
            get { return _isNeedToShowButtons; }
            set { Set(ref _isNeedToShowButtons, value); }
        }

        public string TournamentUrl
        {
            get { return _tournamentUrl; }
            set { Set(ref _tournamentUrl, value); }
        }
    }
}

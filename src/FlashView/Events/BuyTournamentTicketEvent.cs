/*
 * UI event carrying the tournament ticket type to buy; the property stays publicly settable.
 */
namespace FlashView.Events
{
    internal class BuyTournamentTicketEvent : UiEvent
    {
        public BuyTournamentTicketEvent(TournamentTicketType ticketType)
        {
            TicketType = ticketType;
        }

        public TournamentTicketType TicketType { get; set; }
    }
}

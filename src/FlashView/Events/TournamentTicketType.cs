/*
 * Two tournament ticket kinds: GoldTicket is 0 and SilverTicket is 1.
 */
#region Using



#endregion

namespace FlashView.Events
{
    public enum TournamentTicketType
    {
       GoldTicket,
       SilverTicket
    }
}

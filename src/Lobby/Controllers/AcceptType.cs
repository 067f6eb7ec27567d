/*
 * Three accept outcomes: None is 0, Accept is 1 and Decline is 2.
 */
namespace Lobby.Controllers
{
    internal enum AcceptType
    {
        None,
        Accept,
        Decline
    }
}

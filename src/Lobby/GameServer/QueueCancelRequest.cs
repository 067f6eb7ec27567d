namespace Lobby.GameServer
{
    /// <summary>
    /// Gives up the client's place in the login queue.
    /// </summary>
    public class QueueCancelRequest : Request
    {
        public QueueCancelRequest(bool prettyJson)
            : base("QueueCancel", prettyJson)
        {
        }
    }
}

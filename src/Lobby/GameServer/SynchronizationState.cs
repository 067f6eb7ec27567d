namespace Lobby.GameServer
{
    /// <summary>
    /// What the client is waiting for from the server. Synchronized (also SYNCHRONIZED) when
    /// nothing that changes the player's state is on its way.
    /// </summary>
    public enum SynchronizationState
    {
        None,
        QueueWaitResponse,
        Login,
        ReLogin,
        Objects,
        Synchronized,
        SYNCHRONIZED = Synchronized,
    }
}

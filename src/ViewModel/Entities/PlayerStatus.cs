namespace ViewModel.Entities
{
    /// <summary>
    /// What a player is doing.
    /// </summary>
    public enum PlayerStatus
    {
        /// <summary>Not in the game.</summary>
        None = 0,
        InPeace = None,
        Undefined = None,

        Offline = 1,
        InvisibleOffline = Offline,

        InCastle = 2,
        Mining = InCastle,
        Online = InCastle,

        InBattle = 3,
        Battle = InBattle,

        /// <summary>In training.</summary>
        Slave = 4,
        Training = Slave,

        Dragon = 5,
        DragonRiding = Dragon,

        /// <summary>Loading or connected from the web.</summary>
        WebConnection = 6,
        Loading = WebConnection
    }
}

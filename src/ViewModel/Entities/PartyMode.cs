namespace ViewModel.Entities
{
    /// <summary>
    /// How a map is played with a party.
    /// </summary>
    public enum PartyMode
    {
        /// <summary>No party.</summary>
        None = 0,

        /// <summary>With a party.</summary>
        Party = 1,

        /// <summary>Party against party.</summary>
        Tambur = 2,
        PvP = Tambur,
        Vs = Tambur
    }
}

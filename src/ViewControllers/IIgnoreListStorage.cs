namespace ViewControllers
{
    /// <summary>
    /// The players this player ignores, kept on the client.
    /// </summary>
    public interface IIgnoreListStorage
    {
        bool IsIgnored(long auid);

        void AddIgnore(long auid, string nickName);

        /// <summary>
        /// Reloads the list, as after returning from a battle.
        /// </summary>
        void UpdateStorage();
    }
}

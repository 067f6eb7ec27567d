namespace ModelData.Influence2Logic
{
    /// <summary>
    /// The interface's actions on the players the lord ignores.
    /// </summary>
    public interface IIgnoreListInfluence
    {
        void AddIgnore(long auid, string reason);
        void RemoveIgnore(long auid);
    }
}

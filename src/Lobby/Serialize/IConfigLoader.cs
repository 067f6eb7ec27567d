namespace Lobby.Serialize
{
    /// <summary>
    /// Where the client reads the design data from: the text of each record file by its DBID.
    /// </summary>
    public interface IConfigLoader
    {
        bool IsConfigExist(string DBID);
        string LoadConfig(string DBID);
    }
}

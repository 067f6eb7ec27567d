using System.IO;

namespace Lobby.Serialize
{
    /// <summary>
    /// Reads the design data from a folder: a DBID is the file's path under the folder.
    /// </summary>
    public class StandaloneConfigLoader : IConfigLoader
    {
        private string _rootFolder;

        public StandaloneConfigLoader(string rootFolder)
        {
            _rootFolder = rootFolder;
        }

        public bool IsConfigExist(string DBID)
        {
            return File.Exists(Path.Combine(_rootFolder, DBID));
        }

        public string LoadConfig(string DBID)
        {
            return File.ReadAllText(Path.Combine(_rootFolder, DBID));
        }
    }
}

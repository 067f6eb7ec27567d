/*
 * Loads configuration text from TextAssets under Resources, at the path given by the prefix
 * followed by the config id.
 */
using CydeRa;
using UnityEngine;

namespace Lobby.Serialize
{
    public class WebConfigLoader : IConfigLoader
    {
        private string _prefix;

        public WebConfigLoader(string prefix)
        {
            CLI.Debug("WebConfigLoader inited with prefix: "+prefix);
            _prefix = prefix;
        }

        /// <summary>
        /// The path is plain string concatenation. For example, prefix "Configs/" and id "units"
        /// give "Configs/units".
        /// </summary>
        public bool IsConfigExist(string DBID)
        {
            TextAsset myTextAsset = Resources.Load(_prefix+DBID) as TextAsset;
            return myTextAsset != null;
        }

        /// <summary>
        /// A missing asset is reported through CLI.DataAssert before its text is read.
        /// </summary>
        public string LoadConfig(string DBID)
        {
            TextAsset myTextAsset = Resources.Load(_prefix + DBID) as TextAsset;
            if (myTextAsset == null)
            {
                CLI.DataAssert("Can't find resource '{0}'", _prefix+DBID);
            }

            string text = myTextAsset.text;
            return text;
        }
    }
}

using System.Collections.Generic;

namespace ModelData
{
    /// <summary>
    /// A list of names in the server's settings.
    /// </summary>
    public class StringList
    {
        public List<string> Items = new List<string>();

        public List<string> GetList()
        {
            return Items;
        }
    }
}

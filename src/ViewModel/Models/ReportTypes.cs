using System.Collections.Generic;

namespace ViewModel.Models
{
    /// <summary>
    /// The kinds of complaint about a player: id and caption.
    /// </summary>
    public class ReportTypes
    {
        public ReportTypes()
        {
            Types = new Dictionary<int, string>();
        }

        public Dictionary<int, string> Types { get; private set; }
    }
}

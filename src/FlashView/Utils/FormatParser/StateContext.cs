/*
 * Shared parser state: a root entry plus a current entry that starts at the root and that states
 * move down and up, and a new-line flag.
 */
namespace FlashView.Utils.FormatParser
{
    internal class StateContext
    {
        public StateContext()
        {
            var rootEntry = new Entry(EntryType.Root, null, false);
            RootEntry = rootEntry;
            CurrentEntry = rootEntry;
        }

        public Entry RootEntry { get; private set; }

        public Entry CurrentEntry { get; set; }

        public bool NewLineNeeded { get; set; }
    }
}

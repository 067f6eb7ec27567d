/*
 * A node in a tree of parsed text, holding a type, accumulated text, a new-line flag, its parent
 * and its children in creation order.
 */
namespace FlashView.Utils.FormatParser
{
    using System.Collections.Generic;

    internal class Entry
    {
        private readonly List<Entry> _children = new List<Entry>();

        public Entry(EntryType type, Entry parent, bool newLineNeeded)
        {
            EntryType = type;
            Parent = parent;
            Text = string.Empty;
            NewLineNeeded = newLineNeeded;

            // The constructor attaches the node to its parent, so creating an entry with a parent
            // adds it to the tree.
            if (parent != null)
                parent.Children.Add(this);
        }

        public string Text { get; set; }

        public Entry Parent { get; private set; }

        public EntryType EntryType { get; private set; }

        public bool NewLineNeeded { get; private set; }

        public List<Entry> Children
        {
            get { return _children; }
        }
    }
}

/*
 * Parser state that collects characters into a new Text entry under the current entry, collapsing
 * runs of spaces into one and dropping all other whitespace.
 */
namespace FlashView.Utils.FormatParser
{
    using System;

    internal class TextState : IState
    {
        /// <summary>
        /// Starts true, so spaces at the start of the text are dropped.
        /// </summary>
        public bool IgnoreSpace = true;

        public TextState(StateContext context)
        {
            Context = context;
        }

        public StateContext Context { get; set; }

        public void Enter()
        {
            var entry = new Entry(EntryType.Text, Context.CurrentEntry, false);
            Context.CurrentEntry = entry;
        }

        public void Leave()
        {
            Context.CurrentEntry = Context.CurrentEntry.Parent;
            // Leaving returns to the parent and marks that a new line is needed.
            Context.NewLineNeeded = true;
        }
        public void Update(char ch)
        {
            // Tabs and line breaks are dropped without touching IgnoreSpace; e.g. "a  b\n" stores
            // "a b".
            if (ch != ' ' && char.IsWhiteSpace(ch)) return;
            if (ch == ' ' && IgnoreSpace) return;

            IgnoreSpace = ch == ' ';
            this.Context.CurrentEntry.Text += ch;
        }
    }
}

/*
 * Opens a line-break tag entry in the format parser's entry tree, collects the tag's characters
 * into it, and then returns to the entry that encloses it.
 */
namespace FlashView.Utils.FormatParser
{
	class BrTagState : IState
	{
		public BrTagState(StateContext context)
		{
			Context = context;
		}

		public StateContext Context { get; set; }

		public void Enter()
		{
			Entry parentEntry = null;
			// A br tag ends an open formatting tag, so it attaches beside that tag under the same
			// parent instead of inside it.
			if (Context.CurrentEntry.EntryType == EntryType.FormattingTag)
			{
				parentEntry = Context.CurrentEntry.Parent;
			}
			else
			{
				parentEntry = Context.CurrentEntry;
			}
			Context.CurrentEntry = new Entry(EntryType.BrTag, parentEntry, false);
		}

		public void Leave()
		{
			Context.CurrentEntry = Context.CurrentEntry.Parent;
			Context.NewLineNeeded = false;
		}

		public void Update(char ch)
		{
			Context.CurrentEntry.Text += ch;
		}
	}
}

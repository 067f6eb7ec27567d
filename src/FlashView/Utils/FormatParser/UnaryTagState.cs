/*
 * Handles a self-contained tag: a nested entry collects its characters, and leaving returns to the
 * parent at once and sets the new-line flag.
 */
namespace FlashView.Utils.FormatParser
{
	class UnaryTagState : IState
	{
		public UnaryTagState(StateContext context)
		{
			Context = context;
		}

		public StateContext Context { get; set; }

		public void Enter()
		{
			Context.CurrentEntry = new Entry(EntryType.UnaryTag, Context.CurrentEntry, false);
		}

		public void Leave()
		{
			Context.CurrentEntry = Context.CurrentEntry.Parent;
			Context.NewLineNeeded = true;
		}

		public void Update(char ch)
		{
			Context.CurrentEntry.Text += ch;
		}
	}
}

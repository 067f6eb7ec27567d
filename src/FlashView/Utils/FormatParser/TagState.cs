/*
 * Opens a tag entry nested under the current entry and appends each character to it. Leaving keeps
 * it current, so it stays open until a close tag steps back up.
 */
namespace FlashView.Utils.FormatParser
{
	class TagState : IState
	{
		public TagState(StateContext context)
		{
			Context = context;
		}

		public StateContext Context { get; set; }

		public void Enter()
		{
			Entry newEntry = new Entry(EntryType.Tag, Context.CurrentEntry, false);
			Context.CurrentEntry = newEntry;
		}

		public void Leave()
		{
			Context.NewLineNeeded = false;
		}

		public void Update(char ch)
		{
			Context.CurrentEntry.Text += ch;
		}
	}
}

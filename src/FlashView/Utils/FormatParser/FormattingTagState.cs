/*
 * Starts a formatting tag entry that takes the context's pending new-line flag, then collects the
 * tag's characters into it.
 */
namespace FlashView.Utils.FormatParser
{
	class FormattingTagState : IState
	{
		public FormattingTagState(StateContext context)
		{
			Context = context;
		}

		public StateContext Context { get; set; }

		public void Enter()
		{ 
			Entry parentEntry = null;
			if (Context.CurrentEntry.EntryType == EntryType.FormattingTag)
			{
				parentEntry = Context.CurrentEntry.Parent;
			}
			else
			{
				parentEntry = Context.CurrentEntry;
			}
			Context.CurrentEntry = new Entry(EntryType.FormattingTag, parentEntry, Context.NewLineNeeded);
		}

		/// <summary>
		/// CurrentEntry is not reset here, so the formatting entry stays open for the text that
		/// follows, until a close tag pops it or another formatting or br tag attaches beside it.
		/// </summary>
		public void Leave()
		{
			Context.NewLineNeeded = true;
		}

		public void Update(char ch)
		{
			Context.CurrentEntry.Text += ch;
		}
	}
}

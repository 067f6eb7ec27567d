/*
 * Handles a closing tag: when it is left, it asks for a new line and moves the shared context up
 * one entry level.
 */
using CydeRa;

namespace FlashView.Utils.FormatParser
{
	class CloseTagState : IState
	{
		public CloseTagState(StateContext context)
		{
			Context = context;
		}

		public StateContext Context { get; set; }

		public void Enter()
		{
		}

		public void Leave()
		{
			Context.NewLineNeeded = true;
			// The root has no parent, so the code logs the warning and the current entry stays the
			// root.
			if (Context.CurrentEntry == Context.RootEntry)
			{
				CLI.Warning("Unneeded close tag. Please fix error in formatting.");
				return;
			}
			Context.CurrentEntry = Context.CurrentEntry.Parent;
		}

		public void Update(char ch)
		{
		}
	}
}

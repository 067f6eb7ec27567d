/*
 * Offer whose action only dispatches OpenSteamDLCEvent and never enters the started state.
 */
using FlashView.Events;

namespace FlashView.Controls.Actions
{
	internal class BuySteamDLCBehaviour : MarketingEventBehavior
	{
		private readonly IForceEventDispathcer _dispatcher;

		public BuySteamDLCBehaviour( IForceEventDispathcer dispatcher )
		{
			this._dispatcher = dispatcher;
		}

		protected override bool DoInternalAction()
		{
			this._dispatcher.ForceDispatchEvent( new OpenSteamDLCEvent() );
			return false;
		}
	}
}

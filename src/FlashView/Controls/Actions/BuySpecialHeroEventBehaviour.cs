/*
 * Hero offer for the single hero named by the event, sold at BuyHeroPrice and bought through
 * HireSpecialHeroByMarketingEvent.
 */
using System.Linq;
using ViewModel.Entities.MarketingEvents;

namespace FlashView.Controls.Actions
{
	internal class BuySpecialHeroEventBehaviour : BuyHeroEventBehavior
	{
		private readonly BuySpecialHeroEvent _buySpecialHeroEvent;

		public BuySpecialHeroEventBehaviour( BuySpecialHeroEvent buySpecialHeroEvent, Screens.GameScreen gameScreen )
			: base( gameScreen )
		{
			this._buySpecialHeroEvent = buySpecialHeroEvent;
		}

		public override int GetBuyButtonPrice()
		{
			return this._buySpecialHeroEvent.BuyHeroPrice;
		}

		protected override bool DoInternalAction()
		{
			// With no hero set the action does not start, so DoAction raises
			// MarketingEventFinished instead.
			if( this._buySpecialHeroEvent.Hero == null || !this.IsMarkettingEventActive() )
				return false;

			base.DoInternalAction();

			this.SetMarketingEventPrice( this._buySpecialHeroEvent.BuyHeroPrice,
				hero => { this.GameScreen.ForceDispatchEvent( new Events.HireSpecialHeroByMarketingEvent( hero ) ); } );
			return true;
		}

		protected override System.Collections.Generic.IEnumerable<ContainersWidget.Heroes.HeroControl> GetItemsForEvent()
		{
			// Compares view models by reference, so only panel entries holding the event's exact
			// hero object match, and none match once it is hired.
			var heroes = this.GameScreen.ContainersWidget.HeroPanelContainer.Items.Where( x => (x.ViewModelItem == this._buySpecialHeroEvent.Hero) && (!x.ViewModelItem.IsHired) );
			return heroes;
		}

		public override bool IsMarkettingEventActive()
		{
			return this.GetItemsForEvent().Any();
		}
	}
}

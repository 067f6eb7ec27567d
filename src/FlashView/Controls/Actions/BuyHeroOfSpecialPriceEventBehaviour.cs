/*
 * Hero offer that sells every unhired hero whose original silver cost is at or below the event cap
 * for the event's BuyHeroPrice, dispatching HireHeroByMarketingEvent on purchase.
 */
using System.Collections.Generic;
using System.Linq;
using ViewModel.Entities.MarketingEvents;
using FlashView.Controls.ContainersWidget.Heroes;

namespace FlashView.Controls.Actions
{
	internal class BuyHeroOfSpecialPriceEventBehaviour : BuyHeroEventBehavior
	{
		private readonly BuyHeroEvent _buyHeroEvent;

		public BuyHeroOfSpecialPriceEventBehaviour( BuyHeroEvent buyHeroEvent, Screens.GameScreen gameScreen )
			: base( gameScreen )
		{
			this._buyHeroEvent = buyHeroEvent;
		}

		public override int GetBuyButtonPrice()
		{
			return this._buyHeroEvent.BuyHeroPrice;
		}

		protected override bool DoInternalAction()
		{
			if( !this.IsMarkettingEventActive() )
				return false;

			base.DoInternalAction();

			this.SetMarketingEventPrice( this._buyHeroEvent.BuyHeroPrice,
				hero => { this.GameScreen.ForceDispatchEvent( new Events.HireHeroByMarketingEvent( hero ) ); } );
			return true;
		}

		protected override IEnumerable<HeroControl> GetItemsForEvent()
		{
			// Uses OriginalHeroCost, not the current cost; with a cap of 500, heroes costing 500
			// silver qualify and those costing 501 do not.
			var heroes = this.GameScreen.ContainersWidget.HeroPanelContainer.Items.Where( x => (x.ViewModelItem.OriginalHeroCost.Silver <= this._buyHeroEvent.MaxPriceForHeroBuyEvent) && (!x.ViewModelItem.IsHired) );
			return heroes;
		}

		public override bool IsMarkettingEventActive()
		{
			// Inactive once the event reports its purchase complete, even if eligible heroes
			// remain.
			return !this._buyHeroEvent.IsBuyHeroComplete && this.GetItemsForEvent().Count() != 0;
		}
	}
}

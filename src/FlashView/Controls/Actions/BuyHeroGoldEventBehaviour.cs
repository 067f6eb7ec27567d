/*
 * Hero offer where every unhired hero with a gold cost gets a gold-purchase action that dispatches
 * BuyHeroGoldEvent; the offer is active only while such a hero exists.
 */
using System.Collections.Generic;
using System.Linq;
using ViewModel.Entities;
using FlashView.Events;
using FlashView.Controls.ContainersWidget.Heroes;

namespace FlashView.Controls.Actions
{
	internal class BuyHeroGoldEventBehaviour : BuyHeroEventBehavior
	{
		public BuyHeroGoldEventBehaviour( ViewModel.Entities.MarketingEvents.BuyHeroByGoldEvent buyHeroEvent, Screens.GameScreen gameScreen )
			: base( gameScreen )
		{
		}

		public override BuyButtonsStateType BuyButtonState
		{
			get { return BuyButtonsStateType.SimpleButton; }
		}

		protected override bool DoInternalAction()
		{
			if( !this.IsMarkettingEventActive() )
				return false;

			base.DoInternalAction();

			this.SetMarketingEventPrice( hero =>
			{
				this.GameScreen.ForceDispatchEvent( new BuyHeroGoldEvent( hero ) );
			} );

			return true;
		}

		protected override System.Collections.Generic.IEnumerable<HeroControl> GetItemsForEvent()
		{
			// The query is lazy, so each enumeration reads the panel's current heroes; a hero with
			// gold cost 0 or one already hired is left out.
			var heroes = this.GameScreen.ContainersWidget.HeroPanelContainer.Items.Where( x => (x.ViewModelItem.HeroCost.Gold > 0) && !x.ViewModelItem.IsHired );
			return heroes;
		}

		public override bool IsMarkettingEventActive()
		{
			return this.GetItemsForEvent().Any();
		}
	}
}

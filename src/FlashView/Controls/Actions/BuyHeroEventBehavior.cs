/*
 * Shared base for hero offers: starting the action opens the heroes panel if needed, and
 * subclasses mark the heroes from GetItemsForEvent with an event price and buy action and
 * highlight them. A StopMarketingEvent dispatched on the game screen, or a second DoAction, runs
 * Reset to undo the marks.
 */
using System.Collections.Generic;
using ViewModel.Entities;
using ViewModel.Entities.BuildingPlans;

namespace FlashView.Controls.Actions
{
	internal abstract class BuyHeroEventBehavior : MarketingEventBehavior
	{
		protected readonly Screens.GameScreen GameScreen;

		protected BuyHeroEventBehavior( Screens.GameScreen gameScreen )
		{
			this.GameScreen = gameScreen;
		}

		public override BuyButtonsStateType BuyButtonState
		{
			get { return BuyButtonsStateType.BuyButton; }
		}

		protected override bool DoInternalAction()
		{
			if( this.GameScreen.ContainersWidget.ViewType != MainPanelType.Heroes )
			{
				this.GameScreen.ForceDispatchEvent( new Events.MainPanelEvent( MainPanelType.Heroes ) );
			}

			// Registered on each start and removed in Reset, pairing one listener with each
			// started action.
			this.GameScreen.AddEventListener<Events.StopMarketingEvent>( this.ResetAction );

			return true;
		}

		protected void SetMarketingEventPrice( int buyHeroPrice, System.Action<Hero> buyAction )
		{
			var heroes = this.GetItemsForEvent();
			foreach( var hero in heroes )
			{
				hero.SetMarketingEventGoldPrice( buyHeroPrice, buyAction );
				this.GameScreen.ContainersWidget.HeroPanelContainer.Highlight( hero.ViewModelItem );
			}
		}

		protected void SetMarketingEventPrice( System.Action<Hero> buyAction )
		{
			var heroes = this.GetItemsForEvent();
			foreach( var hero in heroes )
			{
				hero.SetMarketingEventGoldPrice( buyAction );
				this.GameScreen.ContainersWidget.HeroPanelContainer.Highlight( hero.ViewModelItem );
			}
		}

		protected abstract System.Collections.Generic.IEnumerable<ContainersWidget.Heroes.HeroControl> GetItemsForEvent();

		private void ResetAction( Events.StopMarketingEvent evt )
		{
			this.Reset();
		}

		protected override void Reset()
		{
			this.GameScreen.RemoveEventListener<Events.StopMarketingEvent>( this.ResetAction );

			// Clears the event price from every hero control in the panel, not only those
			// GetItemsForEvent returns, since that set may have changed since the start.
			foreach( var heroControl in this.GameScreen.ContainersWidget.HeroPanelContainer.Items )
			{
				heroControl.RemoveMarketingPrice();
			}

			this.GameScreen.ContainersWidget.HeroPanelContainer.ClearHighlight();

			base.Reset();
		}
	}
}

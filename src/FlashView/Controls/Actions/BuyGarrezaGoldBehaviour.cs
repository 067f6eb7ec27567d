/*
 * Presents the Garreza gold offer as a row of image buttons and turns a button click into a
 * purchase request. Changes to the offer event rebuild the button descriptions from its BuyItems
 * and ask for a relayout, while changes to the golden lamp only relayout so that Banner is read
 * again. The item chosen in DoIndexAction is remembered so that, while a transaction runs, its
 * button shows Pressed and the others Blocked.
 */
using System.Collections.Generic;
using ViewModel.Entities.MarketingEvents;
using ViewModel.Models;
using ViewModel.Utils;
using FlashView.Events;
using FlashView.Windows.DialogStates;
using FlashView.WindowManager;
using UILocalization;

namespace FlashView.Controls.Actions
{
	internal class BuyGarrezaGoldBehaviour : MarketingEventBehavior
	{
		private readonly BuyGarrezaGoldEvent _buyGarrezaGoldEvent;
		private readonly GoldenLampEvent _lamp;
		private readonly LordViewModel _lord;
		private readonly IForceEventDispathcer _dispatcher;
		private GarrezaBuyItem _selectedItem;

		public BuyGarrezaGoldBehaviour( BuyGarrezaGoldEvent buyGarrezaGoldEvent, GoldenLampEvent lamp, LordViewModel lord, IForceEventDispathcer dispatcher )
		{
			this._buyGarrezaGoldEvent = buyGarrezaGoldEvent;
			this._buyGarrezaGoldEvent.Changed += OnEventChanged;

			this._lamp = lamp;
			this._lord = lord;
			this._dispatcher = dispatcher;
			this._lamp.Changed += OnLampChanged;

			// Builds the initial descriptions; the same handler also runs on every later Changed
			// event.
			OnEventChanged();
		}

		public override BuyButtonsStateType BuyButtonState
		{
			get { return BuyButtonsStateType.ImageButtons; }
		}

		private void OnEventChanged()
		{
			// Selection is dropped only when the transaction returns to Default, so it survives
			// intermediate states.
			if( this._buyGarrezaGoldEvent.GarrezaTransactionState == GarrezaTransactionState.Default )
			{
				this._selectedItem = null;
			}
			// The same list instance is cleared and refilled, so callers holding
			// ImageButtonDescriptions see the new contents.
			this._descriptions.Clear();

			foreach( var item in this._buyGarrezaGoldEvent.BuyItems )
			{
				this._descriptions.Add( new ImageButtonDescription()
				{
					Image = item.Image,
					State = this.GetItemState( item ),
				} );
			}

			this.FireRelayout();

			var errorMessage = string.Empty;

			switch( this._buyGarrezaGoldEvent.GarrezaTransactionState )
			{
				// Only a payment timeout produces a dialog; every other state leaves errorMessage
				// empty.
				case GarrezaTransactionState.TimeOut:
					errorMessage = TextResources.GarrezaBuyError_TimeOutPayment;
					break;
				case GarrezaTransactionState.Default:
					// nothing
					break;
				default:
					// nothing
					break;
			}

			if( !string.IsNullOrEmpty( errorMessage ) )
			{
				var showDialogEvent = new ShowDialogEvent( new OkDialogState( errorMessage ), WindowManager.WindowPriority.Important );
				this._dispatcher.ForceDispatchEvent( showDialogEvent );
			}
		}

		private ImageButtonState GetItemState( GarrezaBuyItem garrezaBuyItem )
		{
			if( this._buyGarrezaGoldEvent.GarrezaTransactionState == GarrezaTransactionState.Default )
			{
				return ImageButtonState.Normal;
			}

			return garrezaBuyItem == this._selectedItem ? ImageButtonState.Pressed : ImageButtonState.Blocked;
		}

		private void OnLampChanged()
		{
			this.FireRelayout();
		}

		public override List<ImageButtonDescription> ImageButtonDescriptions
		{
			get { return this._descriptions; }
		}

		public override string Banner
		{
			get { return !this._lamp.Hidden ? this._lamp.Banner : string.Empty; }
		}

		public override void DoIndexAction( int index )
		{
			// Pending billing, pending Garreza billing or a lost connection blocks the purchase
			// with a dialog, checked before the index.
			if( (this._lord.BillingState != BillingState.Default) || (this._lord.GarrezaBillingState != BillingState.Default) || this._lord.IsConnectionLost)
			{
				this._dispatcher.ForceDispatchEvent( new ShowDialogEvent( new OkDialogState( TextResources.UnableToBuyGold ), WindowManager.WindowPriority.General ) );
				return;
			}

			if( index < 0 || index >= this._buyGarrezaGoldEvent.BuyItems.Count )
				return;

			// Stored before dispatching, so when the event later reports a non-Default state
			// GetItemState marks this item Pressed.
			this._selectedItem = this._buyGarrezaGoldEvent.BuyItems[ index ];

			this._dispatcher.ForceDispatchEvent( new BuyGarrezaItemEvent( this._selectedItem ) );
		}

		protected override bool DoInternalAction()
		{
			// Returning false means DoAction never enters the started state for this offer.
			return false;
		}

		private readonly List<ImageButtonDescription> _descriptions = new List<ImageButtonDescription>( 6 );
	}
}

/*
 * Builds image-button descriptions from the Steam offer's BuyItems on each change, sends a
 * BuySteamItemEvent for the clicked item, and maps transaction states to dialogs. A window timeout
 * opens a dialog whose window context is kept in _errorWindowContext; a payment timeout, or any
 * state other than Default and the two timeouts, then closes that dialog through
 * CloseWindowContext. Default leaves a kept dialog open.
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
	/// <summary>
	/// Steam gold-pack offer, like the Garreza one, but it also closes a window-timeout dialog when
	/// the purchase later ends.
	/// </summary>
	internal class BuySteamGoldBehaviour : MarketingEventBehavior
	{
		private readonly BuySteamGoldEvent _buySteamGoldEvent;
		private readonly GoldenLampEvent _lamp;
		private readonly LordViewModel _lord;
		private readonly IForceEventDispathcer _dispathcer;
		private SteamBuyItem _selectedIteam;
		/// <summary>
		/// Non-null only between a SteamWindowTimeOut dialog and the next state that closes it.
		/// </summary>
		private IWindowContext _errorWindowContext;

		public BuySteamGoldBehaviour( BuySteamGoldEvent buySteamGoldEvent, GoldenLampEvent lamp, LordViewModel lord, IForceEventDispathcer dispathcer )
		{
			this._buySteamGoldEvent = buySteamGoldEvent;
			this._buySteamGoldEvent.Changed += OnEventChanged;

			this._lamp = lamp;
			this._lord = lord;
			this._dispathcer = dispathcer;
			this._lamp.Changed += OnLampChanged;

			OnEventChanged();
		}

		public override BuyButtonsStateType BuyButtonState
		{
			get { return BuyButtonsStateType.ImageButtons; }
		}


		private void OnEventChanged()
		{
			// Selection clears only on return to Default, keeping the Pressed button through
			// intermediate states.
			if( this._buySteamGoldEvent.SteamTransactionState == SteamTransactionState.Default )
			{
				this._selectedIteam = null;
			}
			this._descriptions.Clear();

			foreach( var item in this._buySteamGoldEvent.BuyItems )
			{
				this._descriptions.Add( new ImageButtonDescription()
				{
					Image = item.Image,
					State = this.GetItemState( item ),
				} );
			}

			this.FireRelayout();

			var errorMessage = string.Empty;
			// isSafeCloseNeeded keeps the dialog's context for closing later; isOkClose closes a
			// kept dialog.
			bool isSafeCloseNeeded = false;
			bool isOkClose = false;

			switch( this._buySteamGoldEvent.SteamTransactionState )
			{
				case SteamTransactionState.SteamWindowTimeOut:
					isSafeCloseNeeded = true;
					errorMessage = TextResources.SteamBuyError_WindowTimeOut;
					break;
                // A payment timeout both shows its own dialog and closes a kept window-timeout
                // dialog, so the window-timeout dialog is replaced by the payment one.
                case SteamTransactionState.TimeOut:
                    isOkClose = true;
                    errorMessage = TextResources.SteamBuyError_TimeOutPayment;
                    break;
                case SteamTransactionState.Default:
                    // nothing
                    break;
				// Any other non-Default state shows nothing but still closes a kept dialog.
				default:
					isOkClose = true;
					break;
			}

			if( !string.IsNullOrEmpty( errorMessage ) )
			{
				ShowDialogEvent showDialogEvent = new ShowDialogEvent( new OkDialogState( errorMessage ), WindowManager.WindowPriority.Important );
				this._dispathcer.ForceDispatchEvent( showDialogEvent );
				if( isSafeCloseNeeded )
				{
					// The context is read after dispatch, from the event object just sent.
					this._errorWindowContext = showDialogEvent.Context;
				}
			}

			if( isOkClose && null != this._errorWindowContext )
			{
				this._dispathcer.ForceDispatchEvent( new CloseWindowContext( this._errorWindowContext ) );
				this._errorWindowContext = null;
			}
		}

		private ImageButtonState GetItemState( SteamBuyItem steamBuyItem )
		{
			if( this._buySteamGoldEvent.SteamTransactionState == SteamTransactionState.Default )
			{
				return ImageButtonState.Normal;
			}

			return steamBuyItem == this._selectedIteam ? ImageButtonState.Pressed : ImageButtonState.Blocked;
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
			// Pending billing, pending Steam billing or a lost connection blocks any purchase
			// before the index is checked.
			if( ( this._lord.BillingState != BillingState.Default ) || ( this._lord.SteamBillingState != BillingState.Default ) || this._lord.IsConnectionLost)
			{
				this._dispathcer.ForceDispatchEvent( new ShowDialogEvent( new OkDialogState( TextResources.UnableToBuyGold ), WindowManager.WindowPriority.General ) );
				return;
			}

			if( index < 0 || index >= this._buySteamGoldEvent.BuyItems.Count )
				return;

			// Stored before the buy event goes out, so the next non-Default state renders this
			// item Pressed and the rest Blocked.
			this._selectedIteam = this._buySteamGoldEvent.BuyItems[ index ];

			this._dispathcer.ForceDispatchEvent( new BuySteamItemEvent( this._selectedIteam ) );
		}

		protected override bool DoInternalAction()
		{
			return false;
		}

		/// <summary>
		/// Capacity 6 is only an initial size; the list is reused and grows if more items arrive.
		/// </summary>
		private readonly List<ImageButtonDescription> _descriptions = new List<ImageButtonDescription>( 6 );
	}
}

/*
 * Base for marketing-offer behaviours, with defaults for buttons, banner and prices that
 * subclasses override. DoAction toggles: the first call runs DoInternalAction and raises
 * MarketingEventStarted if it returned true, or MarketingEventFinished if not; a call while
 * started runs Reset, which clears the flag and raises MarketingEventFinished.
 */
using System.Collections.Generic;
using ViewModel.Entities.MarketingEvents;
using ViewModel.Utils;

namespace FlashView.Controls.Actions
{
	public struct ImageButtonDescription
	{
		public ImageButtonState State { get; set; }

		public string Image { get; set; }
	}

	internal abstract class MarketingEventBehavior
	{
		public event System.Action MarketingEventStarted;
		public event System.Action MarketingEventFinished;
		public event System.Action<MarketingEventBehavior> Relayout;
		public virtual BuyButtonsStateType BuyButtonState { get { return BuyButtonsStateType.SimpleButton; } }

		public virtual List<ImageButtonDescription> ImageButtonDescriptions { get { return null; } }
		public virtual string Banner { get { return string.Empty; } }
		public virtual bool IsBlinkNeeded { get { return true; } }

		public virtual void DoIndexAction( int index )
		{
		}

		public void DoAction()
		{
			if( this._isActionStarted )
			{
				this.Reset();
				return;
			}

			this._isActionStarted = this.DoInternalAction();
			// A failed start raises Finished immediately, so listeners see no Started for offers
			// whose action returns false.
			EventHelper.Invoke( this._isActionStarted ? this.MarketingEventStarted : this.MarketingEventFinished );
		}

		/// <summary>
		/// Overrides undo their own state first and must call base so the flag clears and Finished
		/// fires.
		/// </summary>
		protected virtual void Reset()
		{
			this._isActionStarted = false;
			EventHelper.Invoke( this.MarketingEventFinished );
		}

		protected void FireRelayout()
		{
			EventHelper.Invoke( this.Relayout, this );
		}

		public virtual bool IsMarkettingEventActive()
		{
			return false;
		}

		public virtual int GetBuyButtonPrice()
		{
			return 0;
		}

		public virtual int GetGoldPrice()
		{
			return 0;
		}

		public virtual int GetSilverPrice()
		{
			return 0;
		}

		public virtual void BuyBySilver()
		{
		}

		public virtual void BuyByGold()
		{
		}

		protected abstract bool DoInternalAction();

		bool _isActionStarted;
	}
}

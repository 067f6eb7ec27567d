/*
 * Shows one marketing event as a pair of navigate buttons, of which only the special or the normal
 * one is visible, plus a status clip. It mirrors the event's icon, slogan, status and hidden flag
 * whenever the event changes, and raises CheckedChanged when either button is clicked, leaving the
 * owner to set Checked. Becoming checked, or the event changing while checked, dispatches
 * MarketingActionUiEvent.
 */
using System;
using Flash;
using Flash.Controls;
using ViewModel.Entities.MarketingEvents;
using ViewModel.Utils;
using FlashView.Events;

namespace FlashView.Controls.Actions
{
	internal class EventControl : Control
	{
		public EventControl()
		{
		}

		public event Action<EventControl> CheckedChanged;

		public MarketingEventBehavior Behavior { get; set; }

		public MarketingEvent MarketingEvent
		{
			get
			{
				return this._marketingEvent;
			}
			set
			{
				if( this._marketingEvent == value )
					return;

				// Swapping events moves the Changed subscription to the new one; setting null
				// unsubscribes and leaves the display as it was.
				if( null != this._marketingEvent )
				{
					this._marketingEvent.Changed -= this.OnChanged;
				}
				this._marketingEvent = value;
				if( null == this._marketingEvent )
					return;

				this._marketingEvent.Changed += this.OnChanged;
				this._btnSpecialNavigate.Visible = this._marketingEvent.IsSpecial;
				this._btnNavigate.Visible = !this._marketingEvent.IsSpecial;
				this.OnChanged();
			}
		}

		protected override void Init()
		{
			base.Init();
			// With AutoCheck off a click does not toggle the buttons, so Checked changes only
			// through the property.
			this._btnSpecialNavigate.AutoCheck = this._btnNavigate.AutoCheck = false;
			this._btnNavigate.Click += ( o, e ) =>
			{
				EventHelper.Invoke( this.CheckedChanged, this );
			};
			this._state.MouseEnabled = false;
			this._btnSpecialNavigate.Visible = false;
			this._btnSpecialNavigate.Click += ( o, e ) =>
			{
				EventHelper.Invoke( this.CheckedChanged, this );
			};
		}

		private void OnChanged()
		{
			this._btnSpecialNavigate.Image = this._btnNavigate.Image = this._marketingEvent.Icon;
			this._btnSpecialNavigate.Text = this._btnNavigate.Text = this._marketingEvent.Slogan;
			this._state.Visible = this._marketingEvent.Status != EventStatus.Hidden;

			// Statuses other than these three keep whatever frame the clip already shows.
			switch( this._marketingEvent.Status )
			{
				case EventStatus.New:
					this._state.GotoAndStop( NewFrame );
					break;
				case EventStatus.Bought:
					this._state.GotoAndStop( BoughtFrame );
					break;
				case EventStatus.Active:
					this._state.GotoAndStop( ActiveFrame );
					break;
			}

			this.Visible = !this._marketingEvent.Hidden;
			// Hiding unchecks the control, which skips the dispatch below.
			if( this._marketingEvent.Hidden )
			{
				this.Checked = false;
			}

			if( this.Checked )
			{
				this.DispatchEvent( new MarketingActionUiEvent( this ) );
			}
		}

		public bool Checked
		{
			// Reads only the normal button; the setter keeps both buttons in step, so either one
			// reflects the state.
			get { return this._btnNavigate.Checked; }
			set
			{
				if( this._btnNavigate.Checked == value )
					return;

				this._btnSpecialNavigate.Checked = this._btnNavigate.Checked = value;
				if( value )
				{
					this.DispatchEvent( new MarketingActionUiEvent( this ) );
				}
			}
		}

		private MarketingEvent _marketingEvent;
		[Bind( "navigate_sel" )] private readonly EventButton _btnNavigate = new EventButton();
		[Bind( "state" )] private readonly Control _state = new Control();
		[Bind( "navigateOrange_sel" )] private readonly EventButton _btnSpecialNavigate = new EventButton();

		private const int NewFrame = 1;
		private const int BoughtFrame = 2;
		private const int ActiveFrame = 3;
	}
}

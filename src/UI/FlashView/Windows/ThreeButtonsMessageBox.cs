/*
 * Shows a dialog with a title, a message and three buttons: pay, alternate and no. SetVisual
 * copies the texts, the price and the callbacks from a ThreeButtonsDialogState, then RescaleWindow
 * moves the buttons under the message and resizes the back frame. The pay button runs its action
 * directly for prices without gold and through a gold confirmation otherwise. Every button that
 * acts closes the dialog, and closing drops the stored state.
 */
using System;
using Flash;
using Flash.Controls;
using FlashView.Controls;
using FlashView.Events;
using FlashView.Utils;
using ViewModel.Entities;
using ViewModel.Models;

namespace UI.FlashView.Windows
{
	internal class ThreeButtonsDialogState
	{
		public string TitleText { get; set; }
		public string MessageText { get; set; }
		public ResourcePack Price { get; set; }
		public string PayButtonText { get; set; }
		public string AlternateButtonText { get; set; }
		public string NoButtonText { get; set; }

		/// <summary>
		/// The pay button does nothing unless this is set; AlternateButtonAction may be null and
		/// the dialog still closes.
		/// </summary>
		public Action PayButtonAction { get; set; }
		public Action AlternateButtonAction { get; set; }
	}

	internal class ThreeButtonsMessageBox : global::FlashView.Windows.GameScreenWindow, IForceEventDispathcer, global::FlashView.Windows.ITopMostWindow
	{
		[Bind("dialog_txt")] readonly TextField _dialogText = new TextField();
		[Bind("back")] readonly Control _backFrame = new Control();

		[Bind("title")] readonly TextField _txtTitle = new TextField();
		[Bind("yes1_btn")] readonly BuyButton _payBtn = new BuyButton();
		[Bind("yes2_btn")] readonly TextButton _alternatePayBtn = new TextButton();
		[Bind("no_btn")] readonly TextButton _btnNo = new TextButton();

		private ThreeButtonsDialogState _state;
		private readonly LordViewModel _lord;
		private readonly EventsViewModel _events;
		private float _afterButtonsGap;

		public ThreeButtonsMessageBox(LordViewModel lord, EventsViewModel events)
		{
			_lord = lord;
			_events = events;
		}

		void IForceEventDispathcer.ForceDispatchEvent<T>(T evt)
		{
			this.DispatchEvent(evt);
		}

		/// <summary>
		/// Vertical space subtracted from the screen height before the dialog is centered in
		/// OnLayout.
		/// </summary>
		public float YOffSet { get; set; }

		protected override void Init()
		{
			base.Init();
			// The space below the buttons in the designer layout; the same gap is later used
			// between the message and the buttons. Example: frame height 300, button Y 240 and
			// height 40 give a gap of 20.
			_afterButtonsGap = _backFrame.Height - _payBtn.Y - _payBtn.Height;
			_payBtn.Click += OnPayClick;
			_alternatePayBtn.Click += OnAlternateBtn;
			_btnNo.Click += OnNoClick;
			_txtTitle.MultiLine = false;
		}

		public void SetVisual(ThreeButtonsDialogState state)
		{
			// A null state leaves the dialog as it was, including any state set earlier.
			if(state == null)
				return;

			_state = state;
			_payBtn.SetCash(_lord.Resources);
			_payBtn.SetPrice(state.Price);

			_payBtn.Text = state.PayButtonText;
			_alternatePayBtn.Text = state.AlternateButtonText;
			_btnNo.Text = state.NoButtonText ;
			_txtTitle.Text = state.TitleText;
			_dialogText.SetFormatedText(state.MessageText);
			RescaleWindow();
		}

		private void OnNoClick(object sender, MouseEvent e)
		{
			Close();
		}

		private void OnAlternateBtn(object sender, MouseEvent e)
		{
			if (_state != null && _state.AlternateButtonAction != null)
				_state.AlternateButtonAction();
			Close();
		}

		private void OnPayClick(object sender, MouseEvent e)
		{
			if (_state == null || _state.PayButtonAction == null)
				return;

			// Any gold in the price goes through a gold confirmation that is given the pay action;
			// the dialog closes either way.
			if (_state.Price.Gold > 0)
				BuyForGoldUtils.AskGoldConfirmation(this, _lord, _events, "TODO::Confirmation buy text", _state.Price.Gold,
				                                    _state.PayButtonAction);
			else
			{
				_state.PayButtonAction();
			}
			Close();
		}

		public override void OnClosed()
		{
			// Clearing the state makes the pay and alternate buttons inert until SetVisual is
			// called again.
			_state = null;
		}

		void RescaleWindow()
		{
			// Example: a message at Y 50 with height 120 and a gap of 20 puts all three buttons at
			// Y 190 and makes the frame 250 high.
			_btnNo.Y = _alternatePayBtn.Y = _payBtn.Y = _dialogText.Y + _dialogText.Height + _afterButtonsGap;
			_backFrame.Height = _payBtn.Y + _payBtn.Height + _afterButtonsGap;
		}

		protected override void OnLayout(int width, int height)
		{
			base.OnLayout(width, height);
			// Centers the dialog, lifted by YOffSet: a 400-wide, 250-high dialog on a 1000 by 800
			// screen with offset 100 lands at X 300, Y 225.
			X = (width - Width) / 2f;
			Y = (height - YOffSet - Height) / 2f;
		}
	}
}

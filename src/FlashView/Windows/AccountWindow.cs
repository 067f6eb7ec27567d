/*
 * Shows the account options menu and routes each choice to another window: nickname change,
 * faction change and account reset open an input dialog in the matching mode, premium opens the
 * marketing event window, and back returns to the escape menu. Button enabled states and tooltips
 * are recomputed by UpdateAccountButtons. It runs from Init and also whenever the event list, the
 * events collection or the lord's billing-wait status changes, so the menu reflects pending server
 * responses without reopening. Positioning centres the window on the size of its background
 * control.
 */
using Flash;
using Flash.Controls;
using FlashView.Events;
using FlashView.Windows.DialogStates;
using UILocalization;
using ViewModel.Entities;
using ViewModel.Entities.MarketingEvents;
using ViewModel.Models;
using ViewModel.Utils;

namespace FlashView.Windows
{
	internal class AccountWindow : GameScreenWindow, ITopMostWindow
	{
		[Bind("back")] private readonly Control _backSize = new Control();
		[Bind("accountMenuTitle")] private readonly TextField _txtHeader = new TextField();
		[Bind("accountReset_btn")] private readonly TextButton _btnResetAcc = new TextButton();

		[Bind("accountFraction_btn")] private readonly TextButton _btnChangeFraction = new TextButton();

		[Bind("accountName_btn")] private readonly TextButton _btnChangeNick = new TextButton();
		[Bind("accountBack_btn")] private readonly TextButton _btnBack = new TextButton();
		[Bind("accountPremium_btn")] private readonly TextButton _btnPremium = new TextButton();

		private readonly LordViewModel _lordViewModel;
		private readonly EventsViewModel _eventsViewModel;

		public AccountWindow(LordViewModel lordViewModel, EventsViewModel eventsViewModel)
		{
			_lordViewModel = lordViewModel;
			_eventsViewModel = eventsViewModel;
			// The lambda drops the ListChanged arguments so the same parameterless refresh can
			// serve all three notifications.
			_eventsViewModel.Events.ListChanged += (s, e) => UpdateAccountButtons();
			_eventsViewModel.EventsChanged += UpdateAccountButtons;
			_lordViewModel.WaitingBillingResponseStatusChanged += UpdateAccountButtons;
		}

		protected override void Init()
		{
			base.Init();
			_txtHeader.Text = TextResources.AccountOptionTitle;
			_btnResetAcc.Text = TextResources.AccountOptionResetAccButton;
			_btnChangeFraction.Text = TextResources.AccountOptionChangeFraction;
			_btnChangeNick.Text = TextResources.AccountOptionChangeNickName;
			_btnBack.Text = TextResources.AccountOptionBackButton;
			_btnPremium.Text = TextResources.AccountOptionPremium;

			_btnChangeFraction.Click += OnChangeFractionClick;
			_btnResetAcc.Click += OnResetAccountClick;
			_btnChangeNick.Click += OnChangeNickClick;
			_btnPremium.Click += OnPremiumClick;
			// Back shares the Esc path, so clicking it also reopens the escape menu rather than
			// only closing.
			_btnBack.Click += (s, e) => CloseOnEsc();
			UpdateAccountButtons();
		}

		private void OnPremiumClick(object sender, MouseEvent e)
		{
			// Unlike the other handlers, this one closes before dispatching the open event.
			Close();
			DispatchEvent(
				new WindowEvent<MarketingEventWindow>(WindowActionType.Open,
				                                      w => w.Prepare(_eventsViewModel.PremiumAccEvent)));
		}

		private void OnChangeNickClick(object sender, MouseEvent e)
		{
			DispatchEvent(new WindowEvent<InputDialogWindow>(WindowActionType.Open,
			                                                 w =>
			                                                 w.PrepareDialogView(
				                                                 InputDialogWindowType.ChangeNick)));
			Close();
		}

		private void OnChangeFractionClick(object sender, MouseEvent e)
		{
			// Only the two listed factions are checked; any other faction value goes straight to
			// the input dialog.
			if ((_lordViewModel.Fraction == FractionType.Adornian && !_lordViewModel.CanChangeToDoct)
			    || (_lordViewModel.Fraction == FractionType.Doctrine && !_lordViewModel.CanChangeToAdornia))
			{
				// When the switch is not permitted, an Important-priority OK dialog is shown and
				// this window stays open, because of the early return.
				DispatchEvent(new ShowDialogEvent(new OkDialogState(TextResources.AccountOptionsChangeFractionIsNotAvailable),
				                                  WindowManager.WindowPriority.Important));
				return;
			}
			DispatchEvent(new WindowEvent<InputDialogWindow>(WindowActionType.Open,
				                                                   w =>
				                                                   w.PrepareDialogView(
					                                                   InputDialogWindowType.ChangeFraction)));
			Close();
		}

		private void OnResetAccountClick(object sender, MouseEvent e)
		{
			DispatchEvent(new WindowEvent<InputDialogWindow>(WindowActionType.Open,
			                                                                   w =>
			                                                                   w.PrepareDialogView(
				                                                                   InputDialogWindowType.ResetAccount)));
			Close();
		}

		private void UpdateAccountButtons()
		{
			// Each of these buttons is disabled while the lord is still waiting for a server reply
			// to that request, and its tooltip then explains the wait; once enabled, the tooltip
			// is cleared to an empty string.
			_btnChangeNick.Enabled = !_lordViewModel.WaitingResponseChangeNick;
			_btnChangeFraction.Enabled = !_lordViewModel.WaitingResponseChangeFaction;
			_btnChangeNick.TooltipText = _btnChangeNick.Enabled
				                   ? string.Empty
				                   : TextResources.AccountWindowWaitingChangeNickResponseTooltip;
			_btnChangeFraction.TooltipText = _btnChangeFraction.Enabled
				                        ? string.Empty
				                        : TextResources.AccountWindowWaitingChangeFactionResponseTooltip;
			// Premium is clickable only when a premium event exists and is not hidden, which also
			// keeps OnPremiumClick from passing a null event on.
			_btnPremium.Enabled = HasPremiumEvent();
		}

		private bool HasPremiumEvent()
		{
			return _eventsViewModel.PremiumAccEvent != null && !_eventsViewModel.PremiumAccEvent.Hidden;
		}

		public override void CloseOnEsc()
		{
			DispatchEvent(new WindowEvent<EscMenuWindow>(WindowActionType.Open));
			Close();
		}

		protected override void OnLayout(int width, int height)
		{
			base.OnLayout(width, height);
			// Centres on the background control's size; only Y is clamped, so with height 600 and
			// a background 700 tall Y becomes -50 and then 0, while X may still go negative.
			X = (width - _backSize.Width) / 2;
			Y = (height - _backSize.Height) / 2;
			if (Y < 0)
			{
				Y = 0;
			}
		}
	}
}

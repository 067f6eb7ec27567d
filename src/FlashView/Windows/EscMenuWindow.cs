/*
 * Escape menu with return, settings, account and exit buttons. Settings and account dispatch an
 * Open event for their window and then close this menu, return just closes it, and exit quits the
 * application. The account button is disabled in tournament mode, which is tracked from LordConfig
 * change events. It is also disabled while matchmaking is active, as reported through
 * MatchmackingState.
 */
namespace FlashView.Windows
{
    using Flash;
    using Flash.Controls;
    using FlashView.Controls;
    using FlashView.Events;
    using System;
    using UILocalization;
    using UnityEngine;
    using ViewModel.Models;

    internal class EscMenuWindow : GameScreenWindow, ITopMostWindow
    {
        private readonly LordViewModel _lordViewModel;
        /// <summary>
        /// Set only in OnLordConfigChanged, so it stays false until the first LordConfig change.
        /// </summary>
        private bool _isTournamentMode;
        [Bind("title")]
        private readonly TextField _txtTitle;
        [Bind("escMenuBack_btn")]
        private readonly TextButton _btnReturn;
        [Bind("escMenuOptions_btn")]
        private readonly TextButton _btnSettings;
        [Bind("escMenuAccount_btn")]
        private readonly TextButton _btnAccount;
        [Bind("escMenuExit_btn")]
        private readonly TextButton _btnExit;

        public EscMenuWindow(LordViewModel lordViewModel)
        {
            this._txtTitle = new TextField();
            this._btnReturn = new TextButton();
            this._btnSettings = new TextButton();
            this._btnExit = new TextButton();
            this._btnAccount = new TextButton();
            this._lordViewModel = lordViewModel;
            // The lambda ignores the config argument and re-reads LordConfig from the view model.
            this._lordViewModel.LordConfig.Changed += new Action<LordConfig>(delegate (LordConfig c) {
                this.OnLordConfigChanged();
            });
            this._btnReturn.Click += new EventHandler<MouseEvent>(this.OnReturn);
            this._btnSettings.Click += new EventHandler<MouseEvent>(this.OnShowSettings);
            this._btnExit.Click += new EventHandler<MouseEvent>(this.OnExit);
            this._btnAccount.Click += new EventHandler<MouseEvent>(this.OnAccountClick);
        }

        private void OnLordConfigChanged()
        {
            this._isTournamentMode = this._lordViewModel.LordConfig.IsTournamentMode;
            // This replaces any matchmaking-based disabling; the next MatchmackingState call
            // combines both conditions again.
            this._btnAccount.Enabled = !this._isTournamentMode;
        }

        protected override void Init()
        {
            base.Init();
            this._btnSettings.Text = TextResources.EscMenuSettingBtn;
            this._btnReturn.Text = TextResources.EscMenuReturnBtn;
            this._btnExit.Text = TextResources.EscMenuExitBtn;
            this._txtTitle.Text = TextResources.EscMenuTitle;
            this._btnAccount.Text = TextResources.EscMenuAccountBtn;
            this._btnAccount.TooltipPosition = TooltipPosition.CentrateHorisontal;
            this._btnSettings.ClickSound = string.Empty;
        }

        public void MatchmackingState(bool isMatchMakingActive)
        {
            // The account button is enabled only when neither matchmaking nor tournament mode is
            // active, and the explaining tooltip appears only when matchmaking is the reason.
            // Example: matchmaking on and tournament off leaves it disabled with the tooltip,
            // while tournament mode leaves it disabled with no tooltip.
            this._btnAccount.Enabled = !isMatchMakingActive && !this._isTournamentMode;
            this._btnAccount.TooltipText = (isMatchMakingActive && !this._isTournamentMode) ? TextResources.TooltipEscMenuAccountCantBeChanged : string.Empty;
        }

        private void OnAccountClick(object sender, MouseEvent e)
        {
            // The Open event is dispatched before this menu closes.
            base.DispatchEvent<WindowEvent<AccountWindow>>(new WindowEvent<AccountWindow>(WindowActionType.Open));
            this.Close();
        }

        private void OnExit(object sender, MouseEvent e)
        {
            Application.Quit();
        }

        protected override void OnLayout(int width, int height)
        {
            base.OnLayout(width, height);
            this.X = (width - this.Width) / 2f;
            // Centred in the full size, with no vertical offset, unlike DialogWindow.
            this.Y = (height - this.Height) / 2f;
        }

        private void OnReturn(object sender, MouseEvent e)
        {
            this.Close();
        }

        private void OnShowSettings(object sender, MouseEvent e)
        {
            base.DispatchEvent<WindowEvent<OptionsWindow>>(new WindowEvent<OptionsWindow>(WindowActionType.Open));
            this.Close();
        }
    }
}

/*
 * Debug panel showing matchmaking statistics for two teams: for each team the online total and the
 * counts of groups of one to five players. It listens to the view model's StatisticsChanged from
 * construction on. Each notification hides the widget when MatchStatistics is null, and otherwise
 * shows it and writes all twelve numbers. Init hides the widget, and only the next notification
 * with statistics shows it again. The only button toggles the clip between frames 1 and 2, and
 * layout pins the panel to the left edge.
 */
namespace FlashView.Windows
{
    using Flash;
    using Flash.Controls;
    using System;
    using ViewModel.Models;

    internal class DebugMatchmakingWindow : FlashView.Widgets.Widget
    {
        private readonly MatchMakingViewModel _matchMakingViewModel;
        /// <summary>
        /// Clip names starting with B_ hold AdornianTeam values and those starting with A_ hold
        /// DoctTeam values; the digit is the group size.
        /// </summary>
        [Bind("B_5player")]
        private readonly TextField _txt5AdornPlayers;
        [Bind("B_4player")]
        private readonly TextField _txt4AdornPlayers;
        [Bind("B_1player")]
        private readonly TextField _txt1AdornPlayers;
        [Bind("B_3player")]
        private readonly TextField _txt3AdornPlayers;
        [Bind("B_2player")]
        private readonly TextField _txt2AdornPlayers;
        [Bind("B_online")]
        private readonly TextField _txtAdornPlayersOnline;
        [Bind("A_5player")]
        private readonly TextField _txt5DoctPlayers;
        [Bind("A_4player")]
        private readonly TextField _txt4DoctPlayers;
        [Bind("A_1player")]
        private readonly TextField _txt1DoctPlayers;
        [Bind("A_3player")]
        private readonly TextField _txt3DoctPlayers;
        [Bind("A_2player")]
        private readonly TextField _txt2DoctPlayers;
        [Bind("A_online")]
        private readonly TextField _txtDoctPlayersOnline;
        [Bind("close_btn")]
        private readonly Button _btnChangeFrame;

        public DebugMatchmakingWindow(MatchMakingViewModel matchMakingViewModel)
        {
            this._txtDoctPlayersOnline = new TextField();
            this._txtAdornPlayersOnline = new TextField();
            this._txt1DoctPlayers = new TextField();
            this._txt1AdornPlayers = new TextField();
            this._txt2DoctPlayers = new TextField();
            this._txt2AdornPlayers = new TextField();
            this._txt3DoctPlayers = new TextField();
            this._txt3AdornPlayers = new TextField();
            this._txt4DoctPlayers = new TextField();
            this._txt4AdornPlayers = new TextField();
            this._txt5DoctPlayers = new TextField();
            this._txt5AdornPlayers = new TextField();
            this._btnChangeFrame = new Button();
            this._matchMakingViewModel = matchMakingViewModel;
            // Subscribed before Init, so an early notification already fills the fields, although
            // Init still hides the widget afterwards.
            this._matchMakingViewModel.StatisticsChanged += new Action(this.OnStatisticsChanged);
        }

        protected override void Init()
        {
            base.Init();
            this.Visible = false;
            this._btnChangeFrame.Click += new EventHandler<MouseEvent>(this.OnChangeFrame);
            // The tooltip is a fixed Russian string rather than a TextResources entry.
            this._btnChangeFrame.TooltipText = "Статистика матчмейкинга";
        }

        private void OnChangeFrame(object sender, MouseEvent e)
        {
            // From frame 1 it goes to frame 2, and from any other frame it goes to frame 1; for
            // example, frame 2 goes back to 1.
            this.GotoAndStop((this.CurrentFrame == 1) ? 2 : 1);
        }

        /// <summary>
        /// Ignores the given size and does not call the base layout; only X is forced to 0 and Y is
        /// left as it is.
        /// </summary>
        protected override void OnLayout(int width, int height)
        {
            this.X = 0f;
        }

        private void OnStatisticsChanged()
        {
            // Visibility follows the null check, so null statistics hide the panel but leave the
            // previous numbers in the fields.
            this.Visible = this._matchMakingViewModel.MatchStatistics != null;
            if (this._matchMakingViewModel.MatchStatistics != null)
            {
                // Each team's Total fills its online field, and OnePersonCount plus the two- to
                // five-person team counts fill the rows for group sizes one to five.
                this._txtDoctPlayersOnline.Text = this._matchMakingViewModel.MatchStatistics.DoctTeam.Total.ToString();
                this._txtAdornPlayersOnline.Text = this._matchMakingViewModel.MatchStatistics.AdornianTeam.Total.ToString();
                this._txt1DoctPlayers.Text = this._matchMakingViewModel.MatchStatistics.DoctTeam.OnePersonCount.ToString();
                this._txt1AdornPlayers.Text = this._matchMakingViewModel.MatchStatistics.AdornianTeam.OnePersonCount.ToString();
                this._txt2DoctPlayers.Text = this._matchMakingViewModel.MatchStatistics.DoctTeam.TwoPersonTeamCount.ToString();
                this._txt2AdornPlayers.Text = this._matchMakingViewModel.MatchStatistics.AdornianTeam.TwoPersonTeamCount.ToString();
                this._txt3DoctPlayers.Text = this._matchMakingViewModel.MatchStatistics.DoctTeam.ThreePersonTeamCount.ToString();
                this._txt3AdornPlayers.Text = this._matchMakingViewModel.MatchStatistics.AdornianTeam.ThreePersonTeamCount.ToString();
                this._txt4DoctPlayers.Text = this._matchMakingViewModel.MatchStatistics.DoctTeam.FourPersonTeamCount.ToString();
                this._txt4AdornPlayers.Text = this._matchMakingViewModel.MatchStatistics.AdornianTeam.FourPersonTeamCount.ToString();
                this._txt5DoctPlayers.Text = this._matchMakingViewModel.MatchStatistics.DoctTeam.FivePersonTeamCount.ToString();
                this._txt5AdornPlayers.Text = this._matchMakingViewModel.MatchStatistics.AdornianTeam.FivePersonTeamCount.ToString();
            }
        }
    }
}

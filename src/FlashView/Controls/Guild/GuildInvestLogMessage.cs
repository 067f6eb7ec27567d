/*
 * Shows one investment as a single localized text line built from its date, the friend's short
 * nickname and the amount, then updates the bounds to fit the text.
 */
using Flash;
using Flash.Controls;
using UILocalization;
using ViewModel.Entities.Guild;

namespace FlashView.Controls.Guild
{
    internal class GuildInvestLogMessage : Control
    {
        [Bind("message_txt")]
        private readonly TextField _text = new TextField();

        private GuildInvestment _guildIvestment;

        public GuildInvestLogMessage()
        {}

        public GuildInvestment GuildIvestment
        {
            get { return _guildIvestment; }
            set
            {
                _guildIvestment = value;
                // Builds a two-digit day and month joined by a dot; for example day 5 of month 3
                // gives "05.03".
                string date = string.Format("{0}.{1}",
                    (_guildIvestment.Timestamp.Day < 10 ? "0" : string.Empty) + _guildIvestment.Timestamp.Day,
                    (_guildIvestment.Timestamp.Month < 10 ? "0" : string.Empty) + _guildIvestment.Timestamp.Month);
                _text.Text = string.Format(TextResources.GuildWindow_InvestLogMessage,
                                           date, _guildIvestment.Friend.ShortNickName, _guildIvestment.Amount);
                // Bounds are refreshed because the new text can change the message height that the
                // log container uses for stacking.
                UpdateLocalBounds();
            }
        }

        protected override void Init()
        {
            base.Init();
        }
    }
}

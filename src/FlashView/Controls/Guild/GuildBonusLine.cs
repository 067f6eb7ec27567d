/*
 * One row of the guild bonus list, showing the level number, the title and a tooltip, with a glow
 * frame picked from the bonus state. The icon and its frame are hidden on Init.
 */
using Flash;
using Flash.Controls;
using UnityEngine;
using ViewModel.Entities.Guild;
using ViewModel.Utils;

namespace FlashView.Controls.Guild
{
    internal class GuildBonusLine : Control
    {
        [Bind("level")]
        private readonly TextField _level = new TextField();
        [Bind("name")]
        private readonly TextField _name = new TextField();
        /// <summary>
        /// The glow must have three frames, one for each bonus state value used by SetState.
        /// </summary>
        [Bind("glow"), FramesCountConstraint(3)]
        private readonly MovieClip _glow = new MovieClip();
        [Bind("icon")]
        private readonly MovieClip _icon = new MovieClip();
        [Bind("iconFrame")]
        private readonly MovieClip _iconFrame = new MovieClip();
        [Bind("tooltipShower")]
        private readonly SystemTooltipControl _tooltipShower = new SystemTooltipControl();

        public GuildBonusLine()
        {
            _tooltipShower.TooltipPosition = TooltipPosition.CentrateHorisontal;
        }

        protected override void Init()
        {
            base.Init();
            _iconFrame.Visible = _icon.Visible = false;
        }

        public void SetInfo(int visibleLevel, GuildLevel guildLevel)
        {
            _level.Text = visibleLevel.ToString();
            _name.Text = guildLevel.Title;
            _tooltipShower.TooltipText = guildLevel.Tooltip;
        }

        public void SetState(GuildBonusState state)
        {
            // The integer value of the state is used directly as the frame to show.
            _glow.GotoAndStop((int) state);
        }
    }
}

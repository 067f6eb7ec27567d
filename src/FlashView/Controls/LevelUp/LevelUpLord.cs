/*
 * Shows the lord's avatar and level in two bound child controls and redraws both whenever the lord
 * view model reports a new identity or a new level. Init draws once, so the control starts with
 * the current values.
 */
using Flash;
using Flash.Controls;
using ViewModel.Models;

namespace FlashView.Controls.LevelUp
{
    /// <summary>
    /// The lord's avatar with the level he has reached, kept up to date with the lord.
    /// </summary>
    internal class LevelUpLord : Control
    {
        [Bind("icon")]
        private readonly ImageBox _avatar = new ImageBox();

        [Bind("level")]
        private readonly TextField _txtLevel = new TextField();

        private readonly LordViewModel _lordViewModel;

        public LevelUpLord(LordViewModel lordViewModel)
        {
            _lordViewModel = lordViewModel;
            _lordViewModel.IdentityUpdated += UpdateVisual;
            // Both events lead to the same full redraw of the avatar and the level.
            _lordViewModel.LordLevelChange += UpdateVisual;
        }

        protected override void Init()
        {
            base.Init();
            UpdateVisual();
        }

        private void UpdateVisual()
        {
            _avatar.Image = _lordViewModel.AvatarImage;
            _txtLevel.Text = _lordViewModel.Level.ToString();
        }
    }
}

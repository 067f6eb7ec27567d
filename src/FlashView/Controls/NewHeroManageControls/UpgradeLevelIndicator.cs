/*
 * Shows an upgrade level as a number, starting at "0" in Init and then set to the level's text by
 * SetUpgradeLevel.
 */
using Flash;
using Flash.Controls;

namespace FlashView.Controls.NewHeroManageControls
{
    internal class UpgradeLevelIndicator : Control
    {
        [Bind("count")]
        private readonly TextField _txtCount = new TextField();

        protected override void Init()
        {
            base.Init();

            _txtCount.Text = "0";
        }

        public void SetUpgradeLevel(int level)
        {
            _txtCount.Text = level.ToString();
        }

    }
}

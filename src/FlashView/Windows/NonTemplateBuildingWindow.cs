/*
 * Base for building windows that have an upgrade block and a description field. It forwards hover
 * on the upgrade button to an overridable hook, centres the window vertically, and stops the
 * upgrade highlight on close.
 */
using Flash;
using FlashView.Controls;
using ViewModel.Entities;
using FlashView.Utils;


namespace FlashView.Windows
{
    internal abstract class NonTemplateBuildingWindow : GameScreenWindow
    {
        public float YOffSet { private get; set; }

        [Bind("bld_mc")]
        protected UpgradeBuildingBlock PnlBilding;

        [Bind("desc_txt")]
        protected readonly TextField TxtDescription = new TextField();

        protected NonTemplateBuildingWindow()
        {
        }

        protected override void Init()
        {
            base.Init();
            TxtDescription.Align = TextAlignment.MiddleCenter;
            // Init subscribes to PnlBilding, so the field must already be assigned;
            // BaseBuildingWindow does this in its constructor.
            PnlBilding.UpgradeButtonOver += OnUpgradeBtnOver;
        }

        protected virtual void OnUpgradeBtnOver(bool isOver)
        {
        }

        public TutorialHighlightHelper.HighlightDescriptor HighlightUpgrade()
        {
            return PnlBilding.ShowHighlight();
        }

        protected override void OnLayout(int width, int height)
        {
            base.OnLayout(width, height);
            // Only Y is set: the window is centred in the height left after YOffSet, and a
            // negative result is clamped to 0.
            Y = (height - YOffSet - Height)/2;
            if (Y < 0) Y = 0;
        }

        public override void OnClosed()
        {
            PnlBilding.StopHighlight();
        }
    }
}

/*
 * Tooltip control for the force-addition cell that plays a glow animation while the pointer is
 * over it.
 */
namespace FlashView.Controls.NewHeroManageControls
{
    using Flash;
    using Flash.Controls;

    internal class ForceAdditionItem : SystemTooltipControl
    {
        public ForceAdditionItem()
        {
        }

        [Bind("glow")]
        private readonly Control _glow = new Control();

        protected override void Init()
        {
            base.Init();

            // The glow starts hidden and stopped. Hovering restarts it from frame 1 along with its
            // children, and leaving hides and stops it again.
            _glow.Visible = false;
            _glow.Stop();
        }

        protected override void OnMouseOver(MouseEvent args)
        {
            base.OnMouseOver(args);

            _glow.Visible = true;
            _glow.GotoAndPlay(1);
            _glow.PlayChildren();
        }

        protected override void OnMouseOut(MouseEvent args)
        {
            base.OnMouseOut(args);

            _glow.Visible = false;
            _glow.Stop();
        }
    }
}

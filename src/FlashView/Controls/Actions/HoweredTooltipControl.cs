/*
 * A two-frame tooltip control that shows frame 2 while the mouse is over it and frame 1 otherwise.
 */
namespace FlashView.Controls.Actions
{
    using Flash;
    using Flash.Controls;

    [FramesCountConstraint(2)]
    internal class HoweredTooltipControl : SystemTooltipControl
    {
        protected override void OnMouseOver(MouseEvent args)
        {
            base.OnMouseOver(args);
            GotoAndStop(2);
        }

        protected override void OnMouseOut(MouseEvent args)
        {
            base.OnMouseOut(args);
            GotoAndStop(1);
        }
    }
}

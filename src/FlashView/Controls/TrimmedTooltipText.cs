/*
 * A single-line text field that cuts off overflowing text and shows the full text as a system
 * tooltip while the pointer is over it, but only when the text was actually trimmed.
 */
using Flash;
using Flash.Controls;

namespace FlashView.Controls
{
    class TrimmedTooltipText : TextField
    {
        protected override void Init()
        {
            base.Init();
            // TrimOverflowLength is set to 3, and mouse input is enabled so the hover handlers
            // below receive events at all.
            TrimOverflow = true;
            TrimOverflowLength = 3;
            MouseEnabled = true;
            MultiLine = false;
        }

        protected override void OnMouseOver(MouseEvent args)
        {
            base.OnMouseOver(args);
            // The tooltip is filled with the full text first, then made visible for this field.
            if (IsTrimmed && !string.IsNullOrEmpty(Text))
            {
                this.DispatchEvent(new SystemTooltipFillEvent(Text));
                this.DispatchEvent(new VisibilityTooltipEvent(true, this));
            }
        }

        protected override void OnMouseOut(MouseEvent args)
        {
            base.OnMouseOut(args);
            // Hiding uses the same trimmed and non-empty check as showing.
            if (IsTrimmed && !string.IsNullOrEmpty(Text))
            {
                this.DispatchEvent(new VisibilityTooltipEvent(false, this));
            }
        }
    }
}

/*
 * Exposes the Value of the bound line_mc progress bar child as its own property, passing reads and
 * writes straight through.
 */
using Flash;
using Flash.Controls;

namespace FlashView.Controls
{
    internal class AnimatedProgressBar : SystemTooltipControl
    {
        [Bind("line_mc")]
        private readonly ProgressBar _animatedProgressBar = new ProgressBar();

        public int Value
        {
            get { return _animatedProgressBar.Value; }
            set { _animatedProgressBar.Value = value; }
        }
    }
}

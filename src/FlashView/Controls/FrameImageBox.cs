/*
 * A tooltip-capable control that passes its Image value straight to the bound icon.
 */
using Flash;
using Flash.Controls;
using FlashView.Events;

namespace FlashView.Controls
{
    internal class FrameImageBox : SystemTooltipControl
    {
        [Bind("icon")]
        private readonly ImageBox _img = new ImageBox();

        public FrameImageBox()
        {
        }

        public string Image
        {
            get { return _img.Image; }
            set { _img.Image = value; }
        }
    }
}

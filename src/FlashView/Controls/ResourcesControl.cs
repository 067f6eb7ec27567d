/*
 * Two small resource widgets. FractionDependResourceControl is a resource control restricted to a
 * two-frame layout. FullResourceControl exposes a text value and a resource icon from its layout.
 */
using Flash;
using Flash.Controls;
using FlashView.Controls.Bath;

namespace FlashView.Controls
{
    [FramesCountConstraint(2)]
    internal class FractionDependResourceControl : ResourceControl
    {
    }

    internal class FullResourceControl : Control
    {
        /// <summary>
        /// Value reads and writes this field's text directly.
        /// </summary>
        [Bind("value_txt")] private readonly TextField TxtValue = new TextField();

        public string Value
        {
            get { return TxtValue.Text; }
            set { TxtValue.Text = value; }
        }

        [Bind("resource")] private readonly ResourceIcon _resourseIcon = new ResourceIcon();

        public ResourceIcon Icon
        {
            get { return _resourseIcon; }
        }
    }
}

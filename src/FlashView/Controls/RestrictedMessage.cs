/*
 * Message panel with a background. SetWidth keeps the text and its background the same width, and
 * SetText replaces the shown message.
 */
using Flash;
using Flash.Controls;

namespace FlashView.Controls
{
    internal class RestrictedMessage : Control
    {
        [Bind("txt")]
        private readonly TextField _text = new TextField();

        [Bind("back")]
        private readonly Control _back = new Control();

        public void SetText(string value)
        {
            _text.Text = value;
        }

        public void SetWidth(float newWidth)
        {
            _text.Width = newWidth;
            _back.Width = newWidth;
        }
    }
}

/*
 * A helper that binds to an existing TextField rather than being a control itself. It limits the
 * field to a set number of lines with overflow trimming, and keeps the full text separately. On
 * hover it shows the full text as a system tooltip through the given dispatcher, but only when the
 * field reports text different from the stored value.
 */
using Flash;
using Flash.Controls;

namespace FlashView.Controls
{
        internal class FormatedTextField
        {
            private readonly TextField _textField;
            private readonly IForceEventDispathcer _dispatcher;
            /// <summary>
            /// Full text as last assigned, kept apart from what the field displays.
            /// </summary>
            private string _text;

            public FormatedTextField(TextField textField, int countOfLines, IForceEventDispathcer dispatcher)
            {
                _textField = textField;
                _textField.TrimOverflow = true;
                _textField.TrimOverflowLength = 3;
                _dispatcher = dispatcher;
                _textField.TrimLinesLimit = countOfLines;
                // Mouse input is enabled so that the field raises the hover events used for the
                // tooltip.
                _textField.MouseEnabled = true;
                _textField.MouseOver += OnMouseOver;
                _textField.MouseOut += OnMouseOut;
            }

            private void OnMouseOver(object sender, MouseEvent e)
            {
                // When the field's text equals the stored text, nothing differs and no tooltip is
                // shown; empty or null text never shows one.
                if (string.IsNullOrEmpty(_text) || _text == _textField.Text)
                {
                    return;
                }
                _dispatcher.ForceDispatchEvent(new SystemTooltipFillEvent(_text));
                _dispatcher.ForceDispatchEvent(new VisibilityTooltipEvent(true, _textField));
            }

            private void OnMouseOut(object sender, MouseEvent e)
            {
                // The same test as on mouse-over, so a hide is sent only when a show would have
                // been.
                if (string.IsNullOrEmpty(_text) || _text == _textField.Text)
                {
                    return;
                }
                _dispatcher.ForceDispatchEvent(new VisibilityTooltipEvent(false, _textField));
            }

            public string Text
            {
                get { return _text; }
                set
                {
                    // Stored before assigning to the field, so the comparison uses the full value.
                    _text = value;
                    _textField.Text = value;
                }
            }
        }
}

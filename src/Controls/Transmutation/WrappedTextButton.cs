/*
 * A control whose text field and button are bound by name to the child elements value_txt and
 * orange_btn.
 */
using Flash.Controls;

namespace Controls.Transmutation
{
    class WrappedTextButton : Control
    {
        [Flash.Bind("value_txt")]
        public readonly Flash.TextField ValueTxt = new Flash.TextField();
        [Flash.Bind("orange_btn")]
        public readonly Button Button = new Button();
    }
}

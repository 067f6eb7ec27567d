/*
 * A text wrapper that hides itself whenever its text is set to null or empty, and shows itself
 * otherwise.
 */
using Flash;
using Flash.Controls;
using UnityEngine;

namespace FlashView.Controls
{
    internal class Label:Control
    {   
        public string Text
        {
            get { return _txt.Text; }
            set
            {
                _txt.Text = value;
                Visible = !string.IsNullOrEmpty(value);
            }
        }

        [Bind("txt")]
        private readonly TextField _txt = new TextField();
    }
}

/*
 * An input text control wrapper that passes through the text and password mode. Enabled switches
 * between the field type captured at Init and read-only. TextChanged is raised on key down, on
 * text input, and on the first click, which also clears the field.
 */
using System;
using Flash;
using Flash.Controls;
using FlashView.Controls.Chat;
using Flash.Utils;

namespace FlashView.Controls
{
    internal class FocusTextField : Control
    {
        [Bind("txt")]
        private readonly InputTextControl _text = new InputTextControl();
        /// <summary>
        /// Recorded in Init so that enabling restores the designed input type rather than a fixed
        /// one.
        /// </summary>
        private TextFieldType _initTextFieldType;
        private bool _enabled;

        public FocusTextField()
        {
        }

        public event Action TextChanged;

        public string Text
        {
            get { return _text.Text; }
            set { _text.Text = value; }
        }

        public bool IsPassword
        {
            get { return _text.IsPassword; }
            set { _text.IsPassword = value; }
        }

        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                _enabled = value;
                _text.TextFieldType = _enabled ? _initTextFieldType : TextFieldType.ReadOnly;
            }
        }
        /// <summary>
        /// Set until the first click clears the field; later clicks leave the text alone.
        /// </summary>
        private bool _isEmptyInput = true;

        protected override void Init()
        {
            base.Init();
            _initTextFieldType = _text.TextFieldType;
            // The field starts empty.
            _text.Text = string.Empty;
            _text.TextInputKeyDown += OnGetTextEvent;
            _text.TextInput += OnGetTextEvent;
            _text.CarriageColor = UnityEngine.Color.white;
            _text.MultiLine = false;
            _text.Click += OnTextInputClick;
        }

        private void OnTextInputClick(object sender, System.EventArgs e)
        {
            if (!_isEmptyInput) return;
            _text.Text = string.Empty;
            _isEmptyInput = false;
            // The click clears the text, so listeners are told about the change.
            OnGetTextEvent();
        }

        private void OnGetTextEvent()
        {
            EventHelper.Invoke(TextChanged);
        }

        public void SetFocus()
        {

            // Focus comes first so the selection applies to the active input.
            Stage.Focus = _text;
            _text.SelectText();
        }
    }
}

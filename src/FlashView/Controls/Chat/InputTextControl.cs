/*
 * Text input that shows a grey placeholder (EmptyText) while it is empty and unfocused, and turns
 * keyboard events into named events. The focus handlers swap the placeholder in and out,
 * OnTextSetted puts it back whenever the text is set, and the Text getter hides it, so callers see
 * an empty string. OnGetEvent screens each event in a fixed order (write gate, restricted
 * characters, Escape, arrows, Tab, Return, numeric filter) before passing it to the base TextField
 * and raising GetEventEnd. Enabled greys the text and blocks later colour changes until the field
 * is enabled again.
 */
using System;
using System.Linq;
using Flash;
using Flash.Controls;
using Flash.Utils;
using Color = UnityEngine.Color;

namespace FlashView.Controls.Chat
{
    internal class InputTextControl : TextField
    {
        /// <summary>
        /// Colour used when the text is real or the field has focus; it is captured from the
        /// designed TextColor in Init.
        /// </summary>
        private Color _initialTextColor;
        public bool MultilineText;
        public bool NumericInput;
        /// <summary>
        /// Last non-None key code from a keyDown. The Tab and Return checks use it to match
        /// follow-up events whose own keyCode is None. It is cleared only at the keyUp step that
        /// raises TextInput.
        /// </summary>
        private UnityEngine.KeyCode _currentKeyCode;
        public bool CanWriteIntoTextField = true;

        private bool _enabled = true;
        private bool _isInFocus;

        private string _emptyText = string.Empty;

        public event Action EnterPress;
        public event Action TabPress;
        public event Action TextInput;
        public event Action DownKeyPressed;
        public event Action UpKeyPressed;
        public event Action TextInputKeyDown;
        public event Action EscPressed;

        public event Action GetEventEnd;

        public bool IsEmptyInput
        {
            // True for null, empty, or text equal to the placeholder, so a field showing its
            // placeholder counts as empty.
            get { return IsStringEmpty(Text); }
        }

        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                _enabled = value;
                // A disabled field uses a fixed mid-grey, and SetTextColor is ignored while
                // disabled, so only enabling the field again restores the initial colour.
                TextColor = value ? _initialTextColor : new Color(0.5f, 0.5f, 0.5f);
            }
        }

        public UnityEngine.KeyCode CurrentKeyCode
        {
            get { return _currentKeyCode; }
        }

        public string EmptyText
        {
            get { return _emptyText; }
            set
            {
                // Taken before the placeholder changes, because afterwards the old placeholder
                // text would no longer compare as empty.
                bool showsPlaceholder = IsStringEmpty(base.Text);
                _emptyText = value;
                // Only an unfocused field shows a placeholder. For example, with "Say" shown,
                // setting "Type" clears the field and OnTextSetted("") writes "Type" in grey. A
                // focused field keeps its text untouched.
                if (!_isInFocus)
                {
                    if (showsPlaceholder)
                        base.Text = string.Empty;
                    OnTextSetted(Text);
                }
            }
        }

        protected override void Init()
        {
            base.Init();

            SetInitialTextColor(TextColor);
            LostFocus += OnFocusLost;
            GetFocus += OnFocusRecieved;
        }

        private bool IsStringEmpty(string text)
        {
            // Because the check compares with EmptyText, typed text identical to the placeholder
            // is also treated as empty.
            return string.IsNullOrEmpty(text) || text == EmptyText;
        }

        protected override void OnTextSetted(string settedText)
        {
            // Any real text gets the initial colour, and the method stops here.
            if (!IsStringEmpty(settedText))
            {
                SetTextColor(_initialTextColor);
                return;
            }
            // The placeholder is written only when the field is unfocused, the text is truly empty
            // and a placeholder exists.
            if (!_isInFocus && string.IsNullOrEmpty(settedText) && !string.IsNullOrEmpty(EmptyText))
            {
                SetTextColor(Color.gray);
                Text = EmptyText;
            }
        }

        protected void SetTextColor(Color color)
        {
            if (!Enabled)
                return;
            TextColor = color;
        }

        public void SetInitialTextColor(Color newInitialTextColor)
        {
            _initialTextColor = newInitialTextColor;
        }

        private void OnFocusLost(object sender, EventArgs e)
        {
            _isInFocus = false;
            // Losing focus brings back the grey placeholder when nothing real was typed.
            if (IsStringEmpty(Text))
            {
                SetTextColor(Color.grey);
                Text = EmptyText;
            }
        }

        private void OnFocusRecieved(object sender, EventArgs e)
        {
            _isInFocus = true;
            // Gaining focus clears the placeholder, so typing starts from an empty field.
            SetTextColor(_initialTextColor);
            if (IsEmptyInput)
                Text = string.Empty;
        }

        protected override void OnGetEvent(Event e)
        {
            // With writing switched off, no event reaches the base field and none of the events
            // below fire.
            if (!CanWriteIntoTextField)
                return;

            // Фильтр конкретных символов
            if(!string.IsNullOrEmpty(RestrictedSymbols) && RestrictedSymbols.Contains(e.UnityEvent.character))
                return;

            // Recorded before the checks below, so the Tab and Return branches also see this key.
            if (e.UnityEvent.type == UnityEngine.EventType.keyDown && e.UnityEvent.keyCode != UnityEngine.KeyCode.None)
                _currentKeyCode = e.UnityEvent.keyCode;

            // Пересылка событий
            if (e.UnityEvent.keyCode == UnityEngine.KeyCode.Escape && e.UnityEvent.type == UnityEngine.EventType.keyUp)
            {
                // Escape on key release drops the stage focus and raises EscPressed. The event is
                // not passed on to the base field.
                Stage.Focus = null;
                EventHelper.Invoke(EscPressed);
                return;
            }

            // Arrow keyDowns raise their events but still fall through to the base field.
            if (e.UnityEvent.keyCode == UnityEngine.KeyCode.UpArrow && e.UnityEvent.type == UnityEngine.EventType.keyDown)
            {
                EventHelper.Invoke(UpKeyPressed);
            }
            if (e.UnityEvent.keyCode == UnityEngine.KeyCode.DownArrow && e.UnityEvent.type == UnityEngine.EventType.keyDown)
            {
                EventHelper.Invoke(DownKeyPressed);
            }

            // Tab never reaches the base field; TabPress fires on release only.
            if (e.UnityEvent.keyCode == UnityEngine.KeyCode.Tab || _currentKeyCode == UnityEngine.KeyCode.Tab)
            {
                if (e.UnityEvent.type == UnityEngine.EventType.KeyUp)
                    EventHelper.Invoke(TabPress);
                return;
            }
            // Return fires EnterPress on release. Single-line fields swallow it, while multiline
            // fields pass it on to the base field.
            if (e.UnityEvent.keyCode == UnityEngine.KeyCode.Return || _currentKeyCode == UnityEngine.KeyCode.Return)
            {
                if (e.UnityEvent.type == UnityEngine.EventType.KeyUp)
                {
                    EventHelper.Invoke(EnterPress);
                }
                if (!MultilineText)
                    return;
            }
            if (e.UnityEvent.type == UnityEngine.EventType.KeyUp)
            {
                // Release clears the remembered key, so a later event without a keyCode is no
                // longer taken for Tab or Return.
                _currentKeyCode = UnityEngine.KeyCode.None;
                EventHelper.Invoke(TextInput);
            }
            if (e.UnityEvent.type == UnityEngine.EventType.KeyDown)
            {
                EventHelper.Invoke(TextInputKeyDown);
            }

            if (NumericInput)
            {
                // Digits and control characters pass, such as '7' or the characters carried by
                // Backspace and arrow events. A character like 'a' or '-' is dropped, and so is
                // Ctrl+V.
                char enteredChar = e.UnityEvent.character;
                // (e.UnityEvent.control && e.UnityEvent.keyCode == KeyCode.V) - такая проверка необходима для того, чтобы не делать 
                // метод обработки вставки данных из буфера, поскольку во флеше это невозможно без вызова системного обработчика.
                if ((e.UnityEvent.keyCode == UnityEngine.KeyCode.V && e.UnityEvent.control) || (!char.IsNumber(enteredChar) && !char.IsControl(enteredChar)))
                    return;
            }
            
            // GetEventEnd fires only for events the base field actually received.
            base.OnGetEvent(e);
            EventHelper.Invoke(GetEventEnd);
        }

        public override string Text
        {
            get
            {
                // The getter hides the placeholder from callers; the setter writes through
                // unchanged.
                return IsStringEmpty(base.Text) ? string.Empty : base.Text;
            }
            set
            {
                base.Text = value;
            }
        }

        /// <summary>
        /// Events carrying any of these characters are dropped before any other key handling. A
        /// null or empty value turns the filter off, and only the setter is public.
        /// </summary>
        public string RestrictedSymbols { private get; set; }
    }
}

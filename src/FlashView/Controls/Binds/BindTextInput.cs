/*
 * Turns an input text field into a key-capture box. Instead of typed text, it collects distinct
 * key codes from raw key events and reports them as key-name strings through KeysPressed. In
 * helper mode one key of any kind is accepted; otherwise up to two keys are accepted, and a lone
 * modifier is not enough. Captured keys are sent as soon as a non-modifier goes down, when a key
 * goes up or when focus is lost, and the buffer is cleared after each send.
 */
namespace FlashView.Controls.Binds
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Flash;
    using Flash.Utils;
    using UnityEngine;

    internal class BindTextInput : TextField
    {
        private bool _isHelperKey;

        private readonly List<KeyCode> _temporaryKeys = new List<KeyCode>();

        /// <summary>
        /// Limit on keys held in _temporaryKeys: 1 in helper mode, 2 otherwise; IsHelperKey sets
        /// it.
        /// </summary>
        private int _maxKeysCount = 2;

        public event Action<List<string>> KeysPressed;

        public event Action InputFocusLost;

        public bool IsHelperKey
        {
            get
            {
                return this._isHelperKey;
            }

            set
            {
                this._isHelperKey = value;
                this._maxKeysCount = value ? 1 : 2;
            }
        }

        protected override void Init()
        {
            base.Init();
            this.TextFieldType = TextFieldType.Input;
            this.CarriageColor = Color.white;
            // Starts in helper mode; BindItem overrides this from the Bind it shows.
            this.IsHelperKey = true;
            this.LostFocus += (s, e) =>
            {
                // Flushes pending keys before InputFocusLost, so listeners of that event see the
                // final capture.
                this.DispatchChanged();
                EventHelper.Invoke(this.InputFocusLost);
            };
            this.MultiLine = false;
        }

        private void DispatchChanged()
        {
            // An empty buffer, or in combination mode a single modifier, is discarded without an
            // event, so pressing and releasing CTRL alone does not bind CTRL.
            if (this._temporaryKeys.Count == 0 || (!this.IsHelperKey && this._temporaryKeys.Count == 1 && this.IsKeyIsModificator(this._temporaryKeys[0])))
            {
                this._temporaryKeys.Clear();
                return;
            }

            EventHelper.Invoke(this.KeysPressed, this.GetTemporaryList(this._temporaryKeys).ToList());
            this._temporaryKeys.Clear();
            // Clearing the stage focus ends editing once a capture has been reported.
            this.Stage.Focus = null;
        }

        private IEnumerable<string> GetTemporaryList(IEnumerable<KeyCode> temporaryKeys)
        {
            foreach (var key in temporaryKeys)
            {
                yield return BindsDictionary.GetString(key);
            }
        }

        protected override void OnGetEvent(Flash.Event e)
        {
            // Escape and events without a key code are ignored entirely.
            if (e.UnityEvent.keyCode == KeyCode.None || e.UnityEvent.keyCode == KeyCode.Escape)
            {
                return;
            }

            if (e.UnityEvent.keyCode == KeyCode.Backspace || e.UnityEvent.keyCode == KeyCode.Delete)
            {
                // Backspace or Delete reports an empty list, which BindItem shows as empty text
                // and stores as empty DesiredKeys.
                this._temporaryKeys.Clear();
                EventHelper.Invoke(this.KeysPressed, this.GetTemporaryList(this._temporaryKeys).ToList());
                return;
            }

            if (e.UnityEvent.type == EventType.KeyDown || e.UnityEvent.type == EventType.KeyDown)
            {
                // Example in combination mode: CTRL down is added but not sent because it is a
                // modifier; S down is added as the second key and sends CTRL and S as strings,
                // then the buffer is cleared.
                if (!this._temporaryKeys.Contains(e.UnityEvent.keyCode) && this._temporaryKeys.Count < this._maxKeysCount)
                {
                    this._temporaryKeys.Add(e.UnityEvent.keyCode);
                    if (this.IsValidKey(e.UnityEvent.keyCode))
                    {
                        this.DispatchChanged();
                    }
                }
            }

            if (e.UnityEvent.type == EventType.KeyUp || e.UnityEvent.type == EventType.KeyUp)
            {
                this.DispatchChanged();
            }
        }

        private bool IsValidKey(KeyCode key)
        {
            // In helper mode modifiers count as valid, so a single SHIFT is sent straight away.
            return !this.IsKeyIsModificator(key) || this.IsHelperKey;
        }

        private bool IsKeyIsModificator(KeyCode key)
        {
            return key == KeyCode.LeftShift
                || key == KeyCode.RightShift
                || key == KeyCode.LeftControl
                || key == KeyCode.RightControl
                || key == KeyCode.LeftAlt
                || key == KeyCode.RightAlt;
        }
    }
}

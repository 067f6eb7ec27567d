/*
 * Shows one key binding as a name plus a key-combination text, and edits it through a
 * BindTextInput. Keys captured by the input, or reported by the Bind's Changed event, are sorted,
 * written as a plus-joined string and stored back as the bind's DesiredKeys. When the input loses
 * focus, the desired keys are compared with the bind's current Keys, and a BindChangedEvent is
 * dispatched only if they differ.
 */
namespace FlashView.Controls.Binds
{    
    using System;
    using System.Collections.Generic;
    using Events;
    using Flash;
    using Flash.Controls;
    using UnityEngine;
    using ViewModel.Entities;

    internal class BindItem : Control
    {
        private Bind _bind;

        [Bind("text")]
        private readonly TextField _txtBindName = new TextField();

        [Bind("value")]
        private readonly BindTextInput _txtBindValue = new BindTextInput();

        protected override void Init()
        {
            base.Init();
            this._txtBindValue.KeysPressed += this.SetBindValues;
            this._txtBindValue.InputFocusLost += this.OnInputFocusLost;
        }

        private void OnInputFocusLost()
        {
            // Different counts mean a change. Otherwise each desired key must appear in Keys, and
            // the first missing one dispatches the event. Order is not compared, so S,CTRL against
            // CTRL,S dispatches nothing. BindTextInput raises KeysPressed before InputFocusLost,
            // so DesiredKeys already holds the latest capture here.
            if (this._bind.DesiredKeys.Count != this._bind.Keys.Count)
            {
                this.DispatchEvent(new BindChangedEvent(this._bind));
                return;
            }

            foreach (var desiredKey in this._bind.DesiredKeys)
            {
                if (this._bind.Keys.Contains(desiredKey))
                {
                    continue;
                }

                this.DispatchEvent(new BindChangedEvent(this._bind));
                return;
            }
        }

        public Bind Bind
        {
            get
            {
                return this._bind;
            }

            set
            {
                // The old bind's handler is detached first, so a reused item stops reacting to a
                // bind it no longer shows. The new value must not be null, since it is
                // dereferenced right away.
                if (this._bind != null)
                {
                    this._bind.Changed -= this.OnBindChanged;
                }

                this._bind = value;
                this._txtBindValue.IsHelperKey = this._bind.IsHelperKey;
                this._bind.Changed += this.OnBindChanged;

                this._txtBindName.Text = this._bind.Name;
                // Hidden binds make the row invisible, and BindItemCategory then leaves them out
                // of its layout.
                this.Visible = this._bind.Visible;

                this.SetBindValues(this._bind.Keys);
            }
        }

        private void OnBindChanged()
        {
            this.SetBindValues(this._bind.Keys);
        }

        private void SetBindValues(List<string> keys)
        {
            this._txtBindValue.Text = string.Empty;
            // Sorts the given list in place in descending KeyCode order, so with Unity's key codes
            // modifiers come before letters: S,CTRL becomes CTRL (LeftControl) then S, shown as
            // CTRL+S. The same list object then becomes DesiredKeys.
            keys.Sort((x, y) =>
            {
                var xKeyCode = BindsDictionary.GetKey(x);
                var yKeyCode = BindsDictionary.GetKey(y);
                return yKeyCode.CompareTo(xKeyCode);
            });
            for (var i = 0; i < keys.Count; i++)
            {
                // Empty strings, which BindsDictionary returns for unmapped keys, are left out of
                // the text.
                if (string.IsNullOrEmpty(keys[i]))
                {
                    continue;
                }

                this._txtBindValue.Text += keys[i];
                if (i != keys.Count - 1)
                {
                    this._txtBindValue.Text += "+";
                }
            }

            this._bind.DesiredKeys = keys;
        }
    }
}

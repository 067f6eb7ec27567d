/*
 * Maps in both directions between the key-name strings used for binds and Unity KeyCode values. A
 * static constructor fills the name-to-code table and derives the code-to-name table from it. When
 * codes become strings, left and right Shift, Ctrl and Alt are folded into the side-less names
 * SHIFT, CTRL and ALT. Those names turn back into the left-hand codes, so a modifier's side is
 * lost on a round trip. Unknown inputs give string.Empty or KeyCode.None rather than throwing.
 */
namespace FlashView.Controls.Binds
{
    using System;
    using System.Collections.Generic;
    using CydeRa;
    using UnityEngine;

    public static class BindsDictionary
    {
        /// <summary>
        /// Side-less modifier names that GetString produces and GetKey accepts; they are not
        /// entries in the table.
        /// </summary>
        private const string FakeCntrl = "CTRL";
        private const string FakeAlt = "ALT";
        private const string FakeShift = "SHIFT";
 
        static BindsDictionary()
        {
            // Dictionary.Add throws on a repeated name, so each string may appear only once in
            // this list.
            var dictionary = new Dictionary<string, KeyCode>();
            dictionary.Add("ESC", KeyCode.Escape);
            dictionary.Add("1", KeyCode.Alpha1);
            dictionary.Add("2", KeyCode.Alpha2);
            dictionary.Add("3", KeyCode.Alpha3);
            dictionary.Add("4", KeyCode.Alpha4);
            dictionary.Add("5", KeyCode.Alpha5);
            dictionary.Add("6", KeyCode.Alpha6);
            dictionary.Add("7", KeyCode.Alpha7);
            dictionary.Add("8", KeyCode.Alpha8);
            dictionary.Add("9", KeyCode.Alpha9);
            dictionary.Add("0", KeyCode.Alpha0);
            dictionary.Add("-", KeyCode.Minus);
            dictionary.Add("=", KeyCode.Equals);
            dictionary.Add("BACKSPACE", KeyCode.Backspace);
            dictionary.Add("TAB", KeyCode.Tab);
            dictionary.Add("Q", KeyCode.Q);
            dictionary.Add("W", KeyCode.W);
            dictionary.Add("E", KeyCode.E);
            dictionary.Add("R", KeyCode.R);
            dictionary.Add("T", KeyCode.T);
            dictionary.Add("Y", KeyCode.Y);
            dictionary.Add("U", KeyCode.U);
            dictionary.Add("I", KeyCode.I);
            dictionary.Add("O", KeyCode.O);
            dictionary.Add("P", KeyCode.P);
            dictionary.Add("[", KeyCode.LeftBracket);
            dictionary.Add("]", KeyCode.RightBracket);
            dictionary.Add("ENTER", KeyCode.Return);
            // Side-specific names such as LCTRL, LSHIFT and RALT remain valid input for GetKey.
            // GetString never returns them, because it answers modifier codes earlier with the
            // side-less names.
            dictionary.Add("LCTRL", KeyCode.LeftControl);
            dictionary.Add("A", KeyCode.A);
            dictionary.Add("S", KeyCode.S);
            dictionary.Add("D", KeyCode.D);
            dictionary.Add("F", KeyCode.F);
            dictionary.Add("G", KeyCode.G);
            dictionary.Add("H", KeyCode.H);
            dictionary.Add("J", KeyCode.J);
            dictionary.Add("K", KeyCode.K);
            dictionary.Add("L", KeyCode.L);
            dictionary.Add(";", KeyCode.Semicolon);
            dictionary.Add("'", KeyCode.Quote);
            dictionary.Add("`", KeyCode.BackQuote);
            dictionary.Add("LSHIFT", KeyCode.LeftShift);
            dictionary.Add("\\", KeyCode.Backslash);
            dictionary.Add("Z", KeyCode.Z);
            dictionary.Add("X", KeyCode.X);
            dictionary.Add("C", KeyCode.C);
            dictionary.Add("V", KeyCode.V);
            dictionary.Add("B", KeyCode.B);
            dictionary.Add("N", KeyCode.N);
            dictionary.Add("M", KeyCode.M);
            dictionary.Add(",", KeyCode.Comma);
            dictionary.Add(".", KeyCode.Period);
            dictionary.Add("/", KeyCode.Slash);
            dictionary.Add("RSHIFT", KeyCode.RightShift);
            dictionary.Add("NUM_MULTIPLY", KeyCode.KeypadMultiply);
            dictionary.Add("LALT", KeyCode.LeftAlt);
            dictionary.Add("SPACE", KeyCode.Space);
            dictionary.Add("CAPITAL", KeyCode.CapsLock);
            dictionary.Add("F1", KeyCode.F1);
            dictionary.Add("F2", KeyCode.F2);
            dictionary.Add("F3", KeyCode.F3);
            dictionary.Add("F4", KeyCode.F4);
            dictionary.Add("F5", KeyCode.F5);
            dictionary.Add("F6", KeyCode.F6);
            dictionary.Add("F7", KeyCode.F7);
            dictionary.Add("F8", KeyCode.F8);
            dictionary.Add("F9", KeyCode.F9);
            dictionary.Add("F10", KeyCode.F10);
            dictionary.Add("NUM", KeyCode.Numlock);
            dictionary.Add("SCROLL", KeyCode.ScrollLock);
            dictionary.Add("NUM_7", KeyCode.Keypad7);
            dictionary.Add("NUM_8", KeyCode.Keypad8);
            dictionary.Add("NUM_9", KeyCode.Keypad9);
            dictionary.Add("NUM_MINUS", KeyCode.KeypadMinus);
            dictionary.Add("NUM_4", KeyCode.Keypad4);
            dictionary.Add("NUM_5", KeyCode.Keypad5);
            dictionary.Add("NUM_6", KeyCode.Keypad6);
            dictionary.Add("NUM_PLUS", KeyCode.KeypadPlus);
            dictionary.Add("NUM_1", KeyCode.Keypad1);
            dictionary.Add("NUM_2", KeyCode.Keypad2);
            dictionary.Add("NUM_3", KeyCode.Keypad3);
            dictionary.Add("NUM_0", KeyCode.Keypad0);
            dictionary.Add("NUM_PERIOD", KeyCode.KeypadPeriod);
            dictionary.Add("F11", KeyCode.F11);
            dictionary.Add("F12", KeyCode.F12);
            dictionary.Add("F13", KeyCode.F13);
            dictionary.Add("F14", KeyCode.F14);
            dictionary.Add("F15", KeyCode.F15);
            dictionary.Add("NUM_EQUALS", KeyCode.KeypadEquals);
            dictionary.Add("AT", KeyCode.At);
            dictionary.Add("COLON", KeyCode.Colon);
            dictionary.Add("NUM_ENTER", KeyCode.KeypadEnter);
            dictionary.Add("RCTRL", KeyCode.RightControl);
            dictionary.Add("NUM_DIVIDE", KeyCode.KeypadDivide);
            dictionary.Add("RALT", KeyCode.RightAlt);
            dictionary.Add("HOME", KeyCode.Home);
            dictionary.Add("UP", KeyCode.UpArrow);
            dictionary.Add("PG_UP", KeyCode.PageUp);
            dictionary.Add("LEFT", KeyCode.LeftArrow);
            dictionary.Add("RIGHT", KeyCode.RightArrow);
            dictionary.Add("END", KeyCode.End);
            dictionary.Add("DOWN", KeyCode.DownArrow);
            dictionary.Add("PG_DOWN", KeyCode.PageDown);
            dictionary.Add("INSERT", KeyCode.Insert);
            dictionary.Add("DELETE", KeyCode.Delete);
            dictionary.Add("LWIN", KeyCode.LeftWindows);
            dictionary.Add("RWIN", KeyCode.RightWindows);
            // Mouse buttons have KeyCode values too, so they can be named here like keys.
            dictionary.Add("MOUSE_BUTTON0", KeyCode.Mouse0);
            dictionary.Add("MOUSE_BUTTON1", KeyCode.Mouse1);
            dictionary.Add("MOUSE_BUTTON2", KeyCode.Mouse2);
            dictionary.Add("MOUSE_BUTTON3", KeyCode.Mouse3);
            dictionary.Add("MOUSE_BUTTON4", KeyCode.Mouse4);
            dictionary.Add("MOUSE_BUTTON5", KeyCode.Mouse5);
            dictionary.Add("MOUSE_BUTTON6", KeyCode.Mouse6);
            _keyToStr = dictionary;

            // The reverse table is built by walking the forward table. A KeyCode reached by more
            // than one name keeps a single name; each further name is not added and is passed,
            // with the code, to CLI.Assert instead.
            _strToKey = new Dictionary<KeyCode, string>();
            foreach (var kvp in _keyToStr)
            {
                string key;
                // TryGetValue leaves key null when the code is absent, and IsNullOrEmpty treats
                // that as a free slot.
                _strToKey.TryGetValue(kvp.Value, out key);
                if(!string.IsNullOrEmpty(key))
                {
                    CLI.Assert("Value " + kvp.Value + " key " + kvp.Key);
                }
                else
                {
                    _strToKey.Add(kvp.Value, kvp.Key);
                }
            }
        }

        /// <summary>
        /// _keyToStr maps name to KeyCode and feeds GetKey; _strToKey maps KeyCode to name and
        /// feeds GetString.
        /// </summary>
        private static readonly Dictionary<string, KeyCode> _keyToStr;
        private static readonly Dictionary<KeyCode, string> _strToKey;

        /// <summary>
        /// Example: RightAlt gives ALT, Space gives SPACE, and a code with no entry, such as
        /// KeyCode.None, gives string.Empty, which BindItem leaves out of its displayed text.
        /// </summary>
        public static string GetString(KeyCode keyCode)
        {
            if(keyCode == KeyCode.LeftShift || keyCode == KeyCode.RightShift)
            {
                return FakeShift;     
            }
            else if(keyCode == KeyCode.LeftAlt || keyCode == KeyCode.RightAlt)
            {
                return FakeAlt;
            }
            else if(keyCode == KeyCode.LeftControl || keyCode == KeyCode.RightControl)
            {
                return FakeCntrl;
            }

            // Checking ContainsKey before the indexer avoids a KeyNotFoundException for unmapped
            // codes.
            if(!_strToKey.ContainsKey(keyCode))
                return string.Empty;

            return _strToKey[keyCode];
        }

        /// <summary>
        /// Example: ALT gives LeftAlt, RALT gives RightAlt from the table, and an unknown or
        /// differently cased name such as lowercase alt gives KeyCode.None. Both the checks and the
        /// lookup are case-sensitive. BindItem sorts keys descending by these codes, so names that
        /// resolve to None go last.
        /// </summary>
        public static KeyCode GetKey(string str)
        {
            if (str == FakeShift)
            {
                return KeyCode.LeftShift;
            }
            else if (str == FakeAlt)
            {
                return KeyCode.LeftAlt;
            }
            else if(str == FakeCntrl)
            {
                return KeyCode.LeftControl;
            }

            // An unmapped name returns None here instead of letting the indexer throw.
            if(!_keyToStr.ContainsKey(str))
            {
                return KeyCode.None;
            }

            return _keyToStr[str];
        }
    }
}

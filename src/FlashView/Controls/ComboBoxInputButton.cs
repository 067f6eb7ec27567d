/*
 * A button holding a bound text field that can become a single-line input box, forwarding its Tab,
 * arrow, Enter and text-input events as plain events. The full text lives in _text, while the
 * field may show a copy cut to fit its width with "..." appended. Gaining focus puts the full text
 * back, and losing focus cuts it again if it overflows. SetInputTextButton has to be called to
 * make the field editable and to wire these handlers.
 */
using System;
using Flash;
using Flash.Controls;
using Flash.Utils;
using FlashView.Controls.Chat;
using CydeRa;
using UnityEngine;
using TextAlignment = Flash.TextAlignment;

namespace FlashView.Controls
{
   internal class ComboBoxInputButton : Button
   {
      [Bind("txt")]
      protected readonly InputTextControl _textField = new InputTextControl();
      private bool _useFormattedText;
      /// <summary>
      /// Full uncut text; the field's own text may be a shortened copy.
      /// </summary>
      private string _text;

      public event Action TextInputed;
      public event Action TabPressed;
      public event Action DownKeyPressed;
      public event Action UpKeyPressed;
      public event Action EnterPressed;

      public void SetInputTextButton()
      {
         _textField.TextFieldType = TextFieldType.Input;
         _textField.Align = TextAlignment.MiddleCenter;
         _textField.CarriageColor = Color.white;
         _textField.Text = string.Empty;
         _textField.EnterPress += OnEnterPress;
         _textField.TabPress += () =>
                                 {
                                    EventHelper.Invoke(TabPressed);
                                 };
         _textField.LostFocus += TextLostFocus;
         _textField.GetFocus += TextGetFocus;
         _textField.TextInput += OnTextInput;
         _textField.DownKeyPressed += () =>
                                       {
                                          EventHelper.Invoke(DownKeyPressed);
                                       };
         _textField.UpKeyPressed += () =>
                                     {
                                      EventHelper.Invoke(UpKeyPressed);
                                     };
         _textField.UpdateLocalBounds();
      }

      public void SetTextOptions(bool isLeftTextAlignment, bool useFormattedText)
      {         
          // This only switches to left alignment; false keeps the current alignment.
          if (isLeftTextAlignment == true)
          {
            _textField.Align = TextAlignment.MiddleLeft;
          }
          _useFormattedText = useFormattedText;
      }

      private void OnTextInput()
      {
         // Typing updates the full text straight from the field, without cutting it.
         _text = _textField.Text;
         EventHelper.Invoke(TextInputed);
      }

      protected override void Init()
      {
         base.Init();
         _textField.Align = TextAlignment.MiddleCenter;
         _textField.MultiLine = _textField.MultilineText = false;
         _textField.AutoSize = _textField.AutoWidth = false;
         ClickSound = "Click";
         _textField.UpdateLocalBounds();      
      }

      public override bool Enabled
      {
         get {return base.Enabled;}         
         set      
         {         
            base.Enabled = value;
            _textField.Enabled = value;
         }
      }

      private void OnEnterPress()
      {
          // Focus leaves the field before EnterPressed is raised.
          Stage.Focus = null;
         _textField.UpdateLocalBounds();
         EventHelper.Invoke(EnterPressed);
      }

      public void SetFocusOnTextFieldAndClean()
      {
         Stage.Focus = _textField;
         Text = string.Empty;
      }

      public void SetFocusOnTextField()
      {
         Stage.Focus = _textField;         
      }

	  private void TextGetFocus(object sender, EventArgs eventArgs)
	  {
		  // An empty cached text leaves whatever the field currently shows.
		  if (string.IsNullOrEmpty(_text))
		  {
			  return;
	      }
		  _textField.Text = _text;
	  }

      private void TextLostFocus(object sender, EventArgs eventArgs)
      {
		  // Text that fits is left as typed; only overflowing text goes through the Text setter to
		  // be cut.
		  if (_textField.TextFieldViewData.Width <= _textField.Width)
			  return;
         Text = _textField.Text;
      }
      public void TextColor(float[] color)
      {
          if (color == null)
              return;
         // The array needs at least three entries, read as red, green and blue; a null array
         // leaves the color unchanged.
         _textField.SetInitialTextColor( new Color(color[0], color[1], color[2]));
      }

      public string Text
      {         
         get{ return _text; }
         set
         {            
             // Formatted text is used only for display fields; an input field always gets plain
             // text.
             if (_textField.TextFieldType != TextFieldType.Input && _useFormattedText)
             {
                 _textField.SetFormatedText(value);
             }
             else
                 _textField.Text = value;
            _text = value;

            // Text that fits on one line is shown whole.
            if (_textField.TextFieldViewData.Width <= _textField.Width)
               if (_textField.TextFieldViewData.LinesCount == 1)
                  return;

             int length = _textField.Text.Length;

             // First, one trailing character is dropped at a time until the text fits the width.
             for (int i = 0; i < length; i++)
             {
                 _textField.Text = _textField.Text.Substring(0, _textField.Text.Length - 1);
                 if (_textField.TextFieldViewData.Width <= _textField.Width)
                     break;
             }
             length = _textField.Text.Length;
             string tempText = _textField.Text;
             // Then "..." is appended and the text is trimmed further until the text plus the dots
             // fits on one line. For example, if "Hello Wor" fits but "Hello Wor..." does not, the
             // next try is "Hello Wo...".
             for (int i = 0; i < length; i++)
             {
                 _textField.Text = tempText+"...";

					 if (_textField.TextFieldViewData.Width <= _textField.Width)
                     if (_textField.TextFieldViewData.LinesCount == 1)
                         break;
                                 tempText = tempText.Substring(0, tempText.Length - 1);
             }
         }
      }      
   }
}

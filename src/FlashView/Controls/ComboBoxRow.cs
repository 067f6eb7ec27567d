/*
 * A toggle button row of a combo box that carries a RowID. When its text does not fit on one line,
 * it shows a cut copy ending in "..." and uses the full text as its tooltip.
 */
using Flash;
using Flash.Controls;

namespace FlashView.Controls
{
   public class ComboBoxRow<T> : ToggleTextButton
   {
      public T RowID { get; set; }
      private string _unCuttedtext;
      protected override void Init()
      {
         base.Init();
         TextField.Align = TextAlignment.MiddleCenter;         
         TextField.AutoHeight = true;
         AutoCheck = false;
      }

      public void UseLeftTextAlignment(bool use)
      {
          if (use == true)
          {
              TextField.Align = TextAlignment.MiddleLeft;
          }
      }      

      public void SetFormatedTextField(string text)
      {
          // Formatted text goes straight to the field, skipping the cutting and the tooltip in the
          // Text setter.
          TextField.SetFormatedText(text);
      }

      public override string Text
      {
         get {return base.Text;}
         set
         {
			base.Text = value;
			_unCuttedtext = value;
			// The tooltip is cleared first, so a row whose text now fits shows none.
			TooltipText = string.Empty;
			if (TextField.TextFieldViewData.Width <= TextField.Width)
               if (TextField.TextFieldViewData.LinesCount == 1)
                  return;
			TooltipText = _unCuttedtext;

             int length = TextField.Text.Length;

             // The text is cut in two steps: trim it until it fits the width, then trim further
             // until the text with "..." fits on one line.
             for (int i = 0; i < length; i++)
             {
                 TextField.Text = TextField.Text.Substring(0, TextField.Text.Length - 1);
                 if (TextField.TextFieldViewData.Width <= TextField.Width)
                     break;
             }
             length = TextField.Text.Length;
             string tempText = TextField.Text;
             for (int i = 0; i < length; i++)
             {
                 TextField.Text = tempText+"...";

					 if (TextField.TextFieldViewData.Width <= TextField.Width)
                     if (TextField.TextFieldViewData.LinesCount == 1)
                         break;
                                 tempText = tempText.Substring(0, tempText.Length - 1);
             }            
            
            // Bounds are refreshed after the field's text has been changed.
            TextField.UpdateLocalBounds();
            UpdateLocalBounds();
         }
      }

      public void TextColor(float[] color)
      {
          if (color == null)
              return;
          TextField.TextColor = new UnityEngine.Color(color[0], color[1], color[2]);
      }
   }
}

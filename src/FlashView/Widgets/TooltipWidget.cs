/*
 * Hidden, mouse-transparent tooltip whose frame is resized to fit its auto-sized text. Init
 * measures the text's margins inside the frame and caps the auto width at 350, and UpdateBounds
 * reapplies those margins after every Text change.
 */
using Flash;
using Flash.Controls;

namespace FlashView.Widgets
{
  internal class TooltipWidget : Widget
  {
    [Bind("tooltip_txt")]
    private readonly TextField _text = new TextField();

    [Bind("tooltipFrame_mc")]
    private readonly Control _back = new Control();

    private float _textTopOffset;
    private float _textBottomOffset;
    private float _textLeftOffset;
    private float _textRightOffset;

    public TooltipWidget()
    {
      Visible = false;
    }

    protected override void Init()
    {
      base.Init();

      // Example: frame X 0 width 200, text X 10 width 170 gives a left margin of 10 and a right
      // margin of 20.
      _textLeftOffset = _text.X - _back.X;
      _textRightOffset = _back.Width - (_textLeftOffset + _text.Width);
      _textTopOffset = _text.Y - _back.Y;
      _textBottomOffset = _back.Height - (_text.Height + _textTopOffset);

      _text.AutoSize = true;
      _text.AutoSizeMaxWidth = 350;

      UpdateBounds();

      MouseEnabled = false;
      MouseChildren = false;
    }

    public string Text 
    { 
      get
      {
        return _text.Text;
      }

      set
      {
        _text.AutoSize = true;
        _text.Text = string.Empty;
        _text.SetFormatedText(value);

        // When the text reports a positive ExpectedExtent, auto-size is switched off, the width
        // grows by that extent plus the word spacing scaled as a percent of the font size, and the
        // text is set again. Spacing 20 at font size 15 adds 3.
        if(_text.TextFieldViewData.ExpectedExtent > 0)
        {
          var wordSpacing = _text.WordSpacing * _text.FontSize / 100;
          _text.AutoSize = false;
          _text.Width += _text.TextFieldViewData.ExpectedExtent + wordSpacing;
          _text.SetFormatedText(value, true);
        }

        UpdateBounds();
      }
    }

    private void UpdateBounds()
    {
      _back.Width = _text.Width + _textLeftOffset + _textRightOffset;
      _back.Height = _text.Height + _textBottomOffset + _textTopOffset;
      _text.X = _textLeftOffset;
      _text.Y = _textTopOffset;
    }
  }
}

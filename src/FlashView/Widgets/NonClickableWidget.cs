/*
 * Starts hidden and, on every layout pass, pins itself to the origin and stretches to the full
 * width and height it is given.
 */
using Flash;
using Flash.Controls;

namespace FlashView.Widgets
{
  internal class NonClickableWidget : Widget
  {
    public NonClickableWidget()
    {
      Visible = false;
    }

    protected override void Init()
    {
      base.Init();

      X = 0;
      Y = 0;
    }

    protected override void OnLayout(int width, int height)
    {
      X = 0;
      Y = 0;
      Width = width;
      Height = height;
    }
  }
}

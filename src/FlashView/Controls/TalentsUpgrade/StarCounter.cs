/*
 * Shows a signed star count and hides itself when the count is zero.
 */
using Flash;
using Flash.Controls;

namespace FlashView.Controls.TalentsUpgrade
{
	internal class StarCounter : Control
	{
		[Bind("count")]
		private readonly TextField _plusStarsCount = new TextField();
		public StarCounter()
		{
		}

		private int _count;
		public int Count
		{
			get
			{
				return _count;
			}
			set
			{
				_count = value;
				// The custom format adds an explicit sign: 3 prints +3 and -3 prints -3.
				_plusStarsCount.Text = _count.ToString("+#;-#");
				Visible = _count != 0;
			}
		}
	}
}

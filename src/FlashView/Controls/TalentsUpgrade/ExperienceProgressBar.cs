/*
 * Two overlaid bars and a caption for an experience value between min and max. The blue bar shows
 * the current value and the green bar shows the current value plus the pending addition, both as a
 * percentage of the range.
 */
using Flash;
using Flash.Controls;
using CydeRa;

namespace FlashView.Controls.TalentsUpgrade
{
	internal class ExperienceProgressBar : Control
	{
		[Bind("txt")]
		private readonly TextField _title = new TextField();
		[Bind("greenLine_mc")]
		private readonly ProgressBar _greenLine = new ProgressBar();
		[Bind("blueLine_mc")]
		private readonly ProgressBar _blueLine = new ProgressBar();

		public ExperienceProgressBar()
		{
		}

		public void SetValues(int min, int max, int current, int addition)
		{
			SetValues(min, max, current, addition, false);
		}

		public void SetValues(int min, int max, int current, int addition, bool inPercents)
		{
			var range = max - min;
			if (CLI.Assert(range >= 0, "Invalid interval in ExperienceProgressBar Min={0} Max={1}", min, max))
			{
				return;
			}
			var maxValueToShow = range == 0 ? 100 : (current - min + addition)/(float) range*100;
			// When current is below min, only the part of the addition above min counts; for
			// example, min 100, max 200, current 90 and addition 30 give 20 of 100, which is 20%.
			var additionValueToShow = range == 0 ? 100 : (current < min ? current + addition - min : addition)/(float)range*100;

			if (inPercents)
			{
				_title.Text = string.Format("{0:F2}% (+{1:F2}%)", maxValueToShow, additionValueToShow);
			}
			else
			{
				_title.Text = string.Format("{0} (+{1}) / {2}", current, addition, max);
			}
			// A zero range shows both bars full.
			if (range == 0)
			{
				_blueLine.Value = 100;
				_greenLine.Value = 100;
				return;
			}

			// Integer arithmetic truncates: with a range of 100 to 400, current 150 and addition
			// 33 give blue 5000/300 = 16 and green 8300/300 = 27.
			var blueValue = ((current - min) * 100) / range;
			var greenValue = ((current - min + addition) * 100) / range;
			_blueLine.Value = blueValue;
			_greenLine.Value = greenValue;
		}
	}
}

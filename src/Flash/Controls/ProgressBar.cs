using UnityEngine;

namespace Flash.Controls
{
	/// <summary>
	/// A bar showing a percentage on its timeline: 0 is the first frame, 100 the last.
	/// </summary>
	public class ProgressBar : SystemTooltipControl
	{
		private int _value;

		public int Value
		{
			get { return _value; }
			set
			{
				_value = Mathf.Clamp(value, 0, 100);
				GotoAndStop(1 + Mathf.RoundToInt(_value * (TotalFrames - 1) / 100f));
			}
		}

		internal override void CopyStateFrom(DisplayObject source)
		{
			base.CopyStateFrom(source);
			ProgressBar bar = source as ProgressBar;
			if (bar != null)
			{
				_value = bar._value;
			}
		}
	}
}

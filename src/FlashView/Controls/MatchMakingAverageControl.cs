/*
 * Shows the average matchmaking wait as a timer string with a system tooltip. It passes itself to
 * the tooltip helper as the event dispatcher.
 */
using System;
using Flash;
using Flash.Controls;
using FlashView.Utils;

namespace FlashView.Controls
{
	internal class MatchMakingAverageControl : Control, IForceEventDispathcer
	{
		[Bind("average_timer")]
		private readonly TextField _txtAverageTime = new TextField();

		private TimeSpan _averageTime;

		public TimeSpan AverageTime
		{
			get { return _averageTime; }
			set
			{
				_averageTime = value;
				SetTimerText(_averageTime);
			}
		}

		protected override void Init()
		{
			base.Init();
			SystemTooltipHelper.AddSystemTooltip(_txtAverageTime, UILocalization.TextResources.MatchmakingAverageTimeTooltip, this);
		}

		private void SetTimerText(TimeSpan timeSpan)
		{
			// One hour, five minutes and three seconds shows as "01:05:03". Under an hour it shows
			// as "MM:SS", for example "04:09". Hours is the TimeSpan component, so whole days are
			// not shown.
			if (timeSpan.Hours > 0)
			{
				_txtAverageTime.Text = string.Format("{0:00}:{1:00}:{2:00}", timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds);
				return;
			}
			_txtAverageTime.Text =  string.Format("{0:00}:{1:00}", timeSpan.Minutes, timeSpan.Seconds);
		}

		/// <summary>
		/// Lets the tooltip helper send events through this control.
		/// </summary>
		public void ForceDispatchEvent<T>(T evt)
			where T : Event
		{
			DispatchEvent(evt);
		}
	}
}

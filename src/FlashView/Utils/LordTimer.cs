/*
 * Runs a countdown on the lord view model's clock: it raises TimerTick on each time change before
 * the end time, then stops and calls the callback once the end is reached.
 */
using Flash.Utils;
using System;
using ViewModel.Models;

namespace FlashView.Utils
{
	class LordTimer
	{
		readonly LordViewModel _lordViewModel;
		readonly Action _callBack;

		private int _endTime;

		public LordTimer(LordViewModel lordViewModel, int duration, Action callBack)
		{
			_lordViewModel = lordViewModel;
			Duration = duration;
			_callBack = callBack;
		}

		public int Duration{get;set;}

		public event Action TimerTick;

		public void Start()
		{
			Stop();
			// For example, time 100 and Duration 5 give an end of 105: changes to 101 through 104
			// tick, and a change to 105 or later stops the timer and calls back. Changing Duration
			// after Start does not move the end.
			_endTime = _lordViewModel.CurrentTime + Duration;
			_lordViewModel.TimeChanged += OnTimeChanged;
		}

		public void Stop()
		{
			_lordViewModel.TimeChanged -= OnTimeChanged;
		}

		void OnTimeChanged(int num)
		{
			if (_lordViewModel.CurrentTime >= _endTime)
			{
				Stop();
				_callBack();
				return;
			}
			EventHelper.Invoke(TimerTick);
		}
	}
}

/*
 * A golden lamp button that shows a countdown to EndTime and, when clicked, opens the marketing
 * event window prepared with GoldenLampEvent. Its tooltip is name-mapped text built from the
 * lord's brief overview and that event. The countdown is recomputed only when EndTime or the
 * current time is set, so it advances only as SetCurrentTime is called.
 */
namespace FlashView.Controls.Actions
{
	using Flash;
	using Flash.Controls;
	using FlashView.Events;
	using FlashView.Utils;
	using ViewModel.Entities.MarketingEvents;
	using ViewModel.Models;
	using FlashView.Windows;
	using CydeRa.NameMaps;
	using System;
	using ViewModel;

	internal class GoldenLampButton : Control, IForceEventDispathcer
    {
		private readonly LordViewModel _lord;
        private readonly EventsViewModel _events;

        private int _releaseTime;
		private int _currentTime;
        private int _endTime;
		private string _icon;

		[Bind("value_txt")]
        private readonly TextField _txtTimer = new TextField();

        [Bind("timerBack")]
        private readonly Control _timerBack = new Control();

        [Bind("anim_btn")]
        private readonly ImageButton _btn = new ImageButton();

		public GoldenLampButton(LordViewModel lord, EventsViewModel events)
        {
            _lord = lord;
            _events = events;
        }

		public GoldenLampEvent GoldenLampEvent { get; set; }

		public string Icon
		{
			get
			{
				return _icon;
			}
			set
			{
				_icon = value;
				// A null or empty icon leaves the button's image unchanged, though Icon still
				// returns the new value.
				if (!string.IsNullOrEmpty(value))
				{
					_btn.Image = value;
				}
			}
		}

		public int EndTime
		{
			get
			{
				return _endTime;
			}
			set
			{
				_endTime = value;
				_releaseTime = _endTime;
				UpdateTime();
			}
		}

        protected override void Init()
        {
            base.Init();

            _timerBack.MouseEnabled = false;
            _timerBack.MouseChildren = false;
            _txtTimer.MouseEnabled = false;
            _txtTimer.MultiLine = false;

            _btn.Click += OnClick;
            SystemTooltipHelper.AddSystemTooltip(this, GetTooltip, this);
        }

        private void OnClick(object sender, MouseEvent e)
        {
			this.DispatchEvent(new WindowEvent<MarketingEventWindow>(WindowActionType.Open, w => w.Prepare(GoldenLampEvent)));
        }

		public void SetCurrentTime(int currentTime)
		{
			_currentTime = currentTime;
			UpdateTime();
		}

		private string GetTooltip()
		{
			return TooltipResolver.ResolveNameMapText(UILocalization.TextResources.ErrorWidget_GoldenLampButtonTooltip,
				new ViewModel.Entities.BriefOverview.LordBriefOverview(_lord.LordInfo),
                GoldenLampEvent);
		}

        /// <summary>
        /// Hides the timer once the release time has been reached. Otherwise it shows the remaining
        /// seconds as hours and minutes. Example: release 7200 and current 3600 leave 3600 seconds.
        /// </summary>
        private void UpdateTime()
        {
			var timer = 0;
			if (_releaseTime <= _currentTime)
			{
				_txtTimer.Visible = _timerBack.Visible = false;
				return;
			}

            timer = _releaseTime - _currentTime;

            _txtTimer.Text = TimeFormat.ConvertSecondsToHoursMinutes(TimeSpan.FromSeconds(timer));
            _txtTimer.Visible = _timerBack.Visible = true;
        }

		public void ForceDispatchEvent<T>(T evt) where T : Event
		{
			this.DispatchEvent(evt);
		}
    }
}

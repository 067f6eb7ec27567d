/*
 * Shows the time left until a guard-mode release. A click on its inner button opens an OK dialog
 * with the banned text, which also serves as its hover tooltip. SetVisual stores the release time
 * and the current time together, and SetCurrentTime later refreshes only the current time. Each of
 * these calls reformats the countdown as hours and minutes. Events can be dispatched through the
 * control from outside via ForceDispatchEvent.
 */
using System;
using Flash;
using Flash.Controls;
using FlashView.Events;
using FlashView.Utils;
using FlashView.Windows.DialogStates;
using UILocalization;
using ViewModel.Entities;

namespace FlashView.Controls.StartGame
{
	internal class GuardModeLeaveButton : Control, IForceEventDispathcer
	{
		[Bind("timerBack")]
		private readonly Control _timerBack = new Control();

		[Bind("anim_btn")]
		private readonly GuardLeaveAnimationButton _btn = new GuardLeaveAnimationButton();

		[Bind("value_txt")]
		private readonly TextField _txtTimer = new TextField();
		private int _releaseTime;
		private int _currentTime;


		public GuardModeLeaveButton()
		{
		}

		protected override void Init()
		{
			base.Init();
			// Background and timer text take no mouse input, leaving it to the button beneath.
			_timerBack.MouseEnabled = _timerBack.MouseChildren = false;
			_txtTimer.MouseEnabled = false;
			_txtTimer.MultiLine = false;
			_btn.Click += OnClick;
			SystemTooltipHelper.AddSystemTooltip(this, GetTooltip, this);
		}

		private void OnClick(object sender, MouseEvent e)
		{
			DispatchEvent(new ShowDialogEvent(new OkDialogState(GetTooltip()), FlashView.WindowManager.WindowPriority.General));
		}

		public void SetVisual(ViewModel.Models.GuardModeInfo info, ViewModel.Models.LordViewModel lord)
		{
			_releaseTime = info.ReleaseTime;
			_currentTime = lord.CurrentTime;
			UpdateTime();
		}

		public void SetCurrentTime(int currentTime)
		{
			_currentTime = currentTime;
			UpdateTime();
		}

		private string GetTooltip()
		{
			return TextResources.GuardLeaveErrorTooltipYouBanned;
		}

		private void UpdateTime()
		{
			int newTime = 0;
			// Text changes only while release lies ahead; e.g. release 7200 and now 3600 format
			// 3600 seconds. Once the release time is reached, the last text stays.
			if (_releaseTime > _currentTime)
			{
				newTime = _releaseTime - _currentTime;
				_txtTimer.Text = Utils.TimeFormat.ConvertSecondsToHoursMinutes(TimeSpan.FromSeconds(newTime));
			}
		}

		public void ForceDispatchEvent<T>(T evt) where T : Event
		{
			DispatchEvent(evt);
		}
	}
}

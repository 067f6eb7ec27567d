/*
 * Shows honour status: the text shows the penalty in red when there is one, otherwise honour
 * against the honour required for the level, refreshed on each Changed event of the honour model.
 * On each lord time change, a progress bar of DaysInCycle frames moves by the whole days left
 * until the next honour check. The tooltip text is resolved through this control's name map, which
 * answers "daysLeft" with that same day count.
 */
using System;
using System.Drawing;
using Flash;
using Flash.Controls;
using FlashView.Events;
using CydeRa.NameMaps;
using UILocalization;
using UnityEngine;
using TextAlignment = Flash.TextAlignment;
using Color = UnityEngine.Color;
using TimeSpan = System.TimeSpan;

namespace FlashView.Controls.Resources
{
	internal class HonorControl : Control, IForceEventDispathcer, INameMap
	{
		private const int DaysInCycle = 7;
		private readonly ViewModel.Models.HonorViewModel _honorViewModel;
		private readonly ViewModel.Models.LordViewModel _lordViewModel;

		[Bind("honor_count_text")]
		private readonly TextField _txtValue = new TextField();

		[Bind("progress_bar")]
		[FramesCountConstraint(DaysInCycle)]
		private readonly MovieClip _progressBar = new MovieClip();

		private Color _initialTextColor;


		public HonorControl(ViewModel.Models.HonorViewModel honorViewModel, ViewModel.Models.LordViewModel lordViewModel)
		{
			_honorViewModel = honorViewModel;
			_lordViewModel = lordViewModel;

			_honorViewModel.Changed += UpdateVisual;
			_lordViewModel.TimeChanged += OnTimeChanged;
		}

		#region Members of IForceEventDispathcer + INameMap
		void IForceEventDispathcer.ForceDispatchEvent<T>(T evt)
		{
			DispatchEvent(evt);
		}

		object INameMap.GetValue(string name, params INameMap[] context)
		{
			// Whole days only: TimeSpan.Days truncates, so just under two days of seconds yields
			// 1, and a passed check time yields zero or a negative count.
			if (name == "daysLeft")
				return new System.TimeSpan(0, 0, _honorViewModel.WeeklyReward.NextHonorChekTime - _lordViewModel.CurrentTime).Days;
			return null;
		}
		#endregion Members of IForceEventDispathcer + INameMap


		protected override void Init()
		{
			// Captured here so UpdateVisual can restore it once the penalty clears.
			_initialTextColor = _txtValue.TextColor;
			_txtValue.Align = TextAlignment.MiddleCenter;

			// Passes GetTooltipText as a delegate, so the tooltip text is built when the helper
			// calls it rather than fixed here.
			FlashView.Utils.SystemTooltipHelper.AddSystemTooltip(this, GetTooltipText, this);
			base.Init();
		}

		private string GetTooltipText()
		{
			return ViewModel.TooltipResolver.ResolveNameMapText(TextResources.ResourceWidget_HonorTooltip, this, _honorViewModel);
		}

		private void OnTimeChanged(int currentTime)
		{
			// Reads the time from the lord model rather than from the currentTime argument.
			var timeSpan = new System.TimeSpan(0, 0, _honorViewModel.WeeklyReward.NextHonorChekTime - _lordViewModel.CurrentTime);
			// Clamped to 0..7: 3 days left gives frame 4, more than 7 days left gives 0, and a
			// passed check time gives negative days, which clamp to 7.
			int value = Math.Min(Math.Max(0, DaysInCycle - timeSpan.Days), DaysInCycle);
			_progressBar.GotoAndStop(value);
		}

		private void UpdateVisual()
		{
			// A penalty above zero shows only the penalty, in red; otherwise e.g. honour 40 with
			// 100 required shows 40/100 in the starting colour.
			_txtValue.TextColor = _honorViewModel.Penalty > 0 ? Color.red : _initialTextColor;
			_txtValue.Text = _honorViewModel.Penalty > 0
			                 	? _honorViewModel.Penalty.ToString()
			                 	: string.Format("{0}/{1}", _honorViewModel.Honor,
			                 	                _honorViewModel.RequiredHonorForLevel);
		}
	}
}

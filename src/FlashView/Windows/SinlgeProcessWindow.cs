/*
 * Shows a process building's progress bar and time text according to its WorkingState. Subclasses
 * give the time estimate shown while the building is idle.
 */
using System;
using Flash;
using FlashView.Controls;
using FlashView.Utils;
using ViewModel.Entities.Buildings;
using ViewModel.Models;

namespace FlashView.Windows
{
	abstract class SinlgeProcessWindow<TBuildingType> : BaseBuildingWindow<TBuildingType> where TBuildingType : ProcessBuilding
	{
		[Bind("timeLeft_txt")] readonly TextField _txtTimeLeft = new TextField();
		[Bind("bar")] readonly AnimatedProgressBar _progressBar = new AnimatedProgressBar();

		protected SinlgeProcessWindow(BuildingsViewModel buildingsViewModel, LordViewModel lordViewModel, bool autocollectResources)
			: base(buildingsViewModel, lordViewModel, autocollectResources)
		{
		}

		protected override void Init()
		{
			base.Init();
			// Starts from a stopped zero time until a building state arrives.
			_txtTimeLeft.Text = TimeFormat.ConvertSecondsToStopedTime(new TimeSpan(0, 0, 0));
		}

		protected override void OnBuildingProcessChanged(TBuildingType building)
		{
			switch (building.WorkingState)
			{
				case WorkingState.Empty:
					_progressBar.Value = 0;
					// An idle building shows the time a process would take, in seconds, from
					// GetProcessEstimate.
					_txtTimeLeft.Text = TimeFormat.ConvertSecondsToStopedTime(new TimeSpan(0, 0, GetProcessEstimate(building)));
					break;
				case WorkingState.Production:
					_txtTimeLeft.Text = TimeFormat.ConvertSecondsToHoursMinutes(new TimeSpan(0, 0, building.SecondsLeft));
					// Progress is scaled to a percentage and truncated, for example 0.375 gives
					// 37.
					_progressBar.Value = (int)(100 * building.ProcessProgress);
					break;
				case WorkingState.Finished:
					_progressBar.Value = 100;
					_txtTimeLeft.Text = TimeFormat.ConvertSecondsToStopedTime(new TimeSpan(0, 0, 0));
					break;
			}
		}

		protected abstract int GetProcessEstimate(TBuildingType building);
	}
}

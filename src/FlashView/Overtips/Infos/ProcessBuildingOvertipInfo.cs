/*
 * Drives a common overtip for a process building from its working state. Resting shows an idle
 * frame, which is "sleep" or the result of the optional idle icon function, and Finished shows the
 * finished icon with a jumping animation. The animation is started or stopped only when the state
 * differs from the one seen on the previous update, not on every update.
 */
using System;
using FlashView.Overtips.Controls;
using ViewModel.Entities.Buildings;
using Building = ViewModel.Entities.Buildings.Building;

namespace FlashView.Overtips.Infos
{
	internal class ProcessBuildingOvertipInfo : BaseOvertipInfo
	{
		private readonly ProcessBuilding _processBuilding;
		private readonly CommonOvertip _overtip;
		private readonly bool _visibleOnIdle;

		/// <summary>
		/// State from the previous update; it starts at the enum default, so the first update
		/// counts as a change unless the building is already in that default state.
		/// </summary>
		private WorkingState _lastWorkingState;
		private readonly Func<Building, string> _getFinishedIconFunc;
		private readonly Func<Building, string> _getIdleIconFunc;

		/// <summary>
		/// Passes a null idle icon function, so Resting always shows the "sleep" frame.
		/// </summary>
		public ProcessBuildingOvertipInfo(ProcessBuilding processBuilding, CommonOvertip overtip, bool visibleOnIdle, Func<Building, string> getFinishedIconFunc)
			: this(processBuilding, overtip, visibleOnIdle, getFinishedIconFunc, null)
		{
		}

		public ProcessBuildingOvertipInfo(ProcessBuilding processBuilding, CommonOvertip overtip, bool visibleOnIdle, Func<Building, string> getFinishedIconFunc, Func<Building, string> getIdleIconFunc)
			: base(overtip)
		{
			_processBuilding = processBuilding;
			_overtip = overtip;
			_visibleOnIdle = visibleOnIdle;
			_getFinishedIconFunc = getFinishedIconFunc;
			_getIdleIconFunc = getIdleIconFunc;
		}

		protected override void UpdateOvertipInternal()
		{
			bool workingStateChanged = _lastWorkingState != _processBuilding.WorkingState;
			_lastWorkingState = _processBuilding.WorkingState;

			switch (_processBuilding.WorkingState)
			{
				case WorkingState.Resting:
					if (workingStateChanged)
						_overtip.StopJumpingAnimation();
					
					string frameToShow = "sleep";
					if (_getIdleIconFunc != null)
						frameToShow = _getIdleIconFunc(_processBuilding);
					
					_overtip.ShowFrame(frameToShow);
					break;
				case WorkingState.Finished:
					if (workingStateChanged)
						_overtip.StartJumpingAnimation();
					
					// The finished icon function has no null check, so every instance needs one.
					_overtip.ShowFrame(_getFinishedIconFunc(_processBuilding));
					break;
			}
		}

		public override bool IsValid()
		{
			// Valid when Finished, or when Resting and built with visibleOnIdle; for any other
			// state the overtip is invalid and the update switch does nothing.
			return (_processBuilding.WorkingState == WorkingState.Resting && _visibleOnIdle) || _processBuilding.WorkingState == WorkingState.Finished;
		}
	}
}

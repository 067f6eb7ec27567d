using System;
using System.Collections.Generic;
using ViewModel.Utils;

namespace ViewModel.Entities.Buildings
{
    /// <summary>
    /// A building that works in timed cycles. The running time (<see cref="SecondsLeft"/>,
    /// <see cref="ProcessProgress"/>) raises <see cref="TimeChanged"/> rather than Changed.
    /// </summary>
    public class ProcessBuilding : Building
    {
        private WorkingState _workingState;
        private int _secondsLeft;
        private float _processProgress;
        private int _estimate;
        private int _hurryUpPrice;
        private bool _canBeSkipped;
        private bool _isWaitingHurryUpResponse;
        private bool _newSlotWillBeOpenedWithUpgrade;

        public event Action TimeChanged;

        public WorkingState WorkingState
        {
            get { return _workingState; }
            set { Set(ref _workingState, value); }
        }

        public bool IsWorking
        {
            get { return _workingState == WorkingState.Working; }
        }

        /// <summary>
        /// The seconds until the running cycle ends.
        /// </summary>
        public int SecondsLeft
        {
            get { return _secondsLeft; }
            set { SetTime(ref _secondsLeft, value); }
        }

        /// <summary>
        /// The share (0..1) of the running cycle done.
        /// </summary>
        public float ProcessProgress
        {
            get { return _processProgress; }
            set { SetTime(ref _processProgress, value); }
        }

        /// <summary>
        /// The seconds a whole cycle takes.
        /// </summary>
        public int Estimate
        {
            get { return _estimate; }
            set { Set(ref _estimate, value); }
        }

        /// <summary>
        /// The gold that ends the running cycle at once.
        /// </summary>
        public int HurryUpPrice
        {
            get { return _hurryUpPrice; }
            set { Set(ref _hurryUpPrice, value); }
        }

        public bool CanBeSkipped
        {
            get { return _canBeSkipped; }
            set { Set(ref _canBeSkipped, value); }
        }

        /// <summary>
        /// Whether a hurry-up was asked for and the answer has not come yet.
        /// </summary>
        public bool IsWaitingHurryUpResponse
        {
            get { return _isWaitingHurryUpResponse; }
            set { Set(ref _isWaitingHurryUpResponse, value); }
        }

        /// <summary>
        /// Whether the next level gives one more slot (for heroes, friends or crystals).
        /// </summary>
        public bool NewSlotWillBeOpenedWithUpgrade
        {
            get { return _newSlotWillBeOpenedWithUpgrade; }
            set { Set(ref _newSlotWillBeOpenedWithUpgrade, value); }
        }

        private void SetTime<T>(ref T field, T value)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
                return;
            field = value;
            EventHelper.Invoke(TimeChanged);
        }
    }
}

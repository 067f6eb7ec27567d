namespace FlashView.Utils
{
    using System;
    using UnityEngine;

    /// <summary>
    /// A clock the interface shows: counts the time since StartTimer until StopTimer. Read
    /// FormattedTime on each render to show it.
    /// </summary>
    internal class UITimer
    {
        private float _startTime;
        private float _stopTime;
        private bool _isRunning;

        /// <summary>
        /// Starts counting from zero; a running timer starts over.
        /// </summary>
        public void StartTimer()
        {
            _startTime = Time.realtimeSinceStartup;
            _isRunning = true;
        }

        /// <summary>
        /// Keeps the time reached so far.
        /// </summary>
        public void StopTimer()
        {
            if (_isRunning)
            {
                _stopTime = Time.realtimeSinceStartup;
                _isRunning = false;
            }
        }

        /// <summary>
        /// The time counted since StartTimer; zero before it.
        /// </summary>
        protected TimeSpan Elapsed
        {
            get
            {
                float now = _isRunning ? Time.realtimeSinceStartup : _stopTime;
                return TimeSpan.FromSeconds(Math.Max(0f, now - _startTime));
            }
        }

        protected virtual TimeSpan ShownTime
        {
            get { return Elapsed; }
        }

        /// <summary>
        /// Minutes and seconds ("04:09"), with the hours before them once there are any
        /// ("1:04:09").
        /// </summary>
        public string FormattedTime
        {
            get
            {
                TimeSpan time = ShownTime;
                int hours = (int)time.TotalHours;
                return hours > 0
                    ? string.Format("{0}:{1:00}:{2:00}", hours, time.Minutes, time.Seconds)
                    : string.Format("{0:00}:{1:00}", time.Minutes, time.Seconds);
            }
        }
    }
}

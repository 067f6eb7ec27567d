/*
 * Shows a countdown: ShownTime subtracts the base timer's Elapsed from StartValue and clamps the
 * difference at zero.
 */
namespace FlashView.Utils
{
    using System;

    /// <summary>
    /// A countdown from StartValue to zero, where it stays.
    /// </summary>
    internal class ReversedUITimer : UITimer
    {
        public ReversedUITimer()
        {
        }

        public ReversedUITimer(float seconds)
        {
            StartValue = TimeSpan.FromSeconds(seconds);
        }

        public TimeSpan StartValue { get; set; }

        protected override TimeSpan ShownTime
        {
            get
            {
                TimeSpan left = StartValue - Elapsed;
                // Once Elapsed passes StartValue, for example 12s elapsed against 10s, this
                // returns zero instead of minus two seconds.
                return left > TimeSpan.Zero ? left : TimeSpan.Zero;
            }
        }
    }
}

using Flash;
using Flash.Tweens;

namespace FlashView.Animations
{
    /// <summary>
    /// A glow that fades out and in again, over and over, while it blinks; stopped it stays fully
    /// shown.
    /// </summary>
    internal class BlinkinAnimation : MovieClip
    {
        private Tween<BlinkinAnimation> _blink;

        public BlinkinAnimation()
        {
            BlinkDuration = 1f;
        }

        /// <summary>
        /// Seconds of one fade, out or in.
        /// </summary>
        public float BlinkDuration { get; set; }

        public void StartBlinking()
        {
            if (_blink == null)
            {
                _blink = new Tween<BlinkinAnimation>(this, glow => glow.Alpha, Easing.EaseInOut, EasingType.Sine);
                _blink.MotionFinish += OnBlinkFinished;
            }

            _blink.Begin = 1f;
            _blink.End = 0f;
            _blink.Duration = BlinkDuration;
            _blink.Start();
        }

        public void StopBlinking()
        {
            if (_blink != null)
            {
                _blink.Stop();
            }

            Alpha = 1f;
        }

        /// <summary>
        /// Each fade ends where the next one begins, the other way round.
        /// </summary>
        private void OnBlinkFinished()
        {
            float end = _blink.Begin;
            _blink.Begin = _blink.End;
            _blink.End = end;
            _blink.Duration = BlinkDuration;
            _blink.Start();
        }
    }
}

/*
 * A tab button with a bound alert overlay that pulses by fading its alpha from 0 to 1 and back,
 * 0.5 s each way, until blinking is hidden.
 */
using System.Linq.Expressions;
using Flash;
using Flash.Controls;
using Flash.Tweens;

namespace FlashView.Controls
{
    internal class ChatTabSelectionButton : ImageSelectionButton
    {
        const float Duration = 0.5f;
        [Bind("lighting")]
        readonly Control _allert = new Control();
        Tween<Control> _alphaIn;
        Tween<Control> _alphaOut;
        bool _isBlinking;
        public ChatTabSelectionButton():base()
        {
        }

        protected override void Init()
        {
            base.Init();
            _alphaIn = new Tween<Control>(_allert, container => container.Alpha, Easing.EaseInOut, EasingType.Quadratic, 0, 1, Duration);
            _alphaOut = new Tween<Control>(_allert, container => container.Alpha, Easing.EaseInOut, EasingType.Quadratic, 1, 0, Duration);
            // Each tween starts the other when it finishes, so the pulse loops until HideBlinking
            // stops both.
            _alphaIn.MotionFinish += () => _alphaOut.Start();
            _alphaOut.MotionFinish += () => _alphaIn.Start();
            // The overlay stays hidden until ShowBlinking.
            _allert.Visible = false;
            Icon.SizeMode = ImageSizeMode.AutoSize;
        }

        public void ShowBlinking()
        {
            // Repeated calls while blinking leave the running pulse alone instead of restarting it
            // from alpha 0.
            if (_isBlinking)
            {
                return;
            }
            _isBlinking = true;
            _allert.Visible = true;
            _alphaIn.Start();
        }

        public void HideBlinking()
        {
            _allert.Visible = false;
            _isBlinking = false;
            _alphaIn.Stop();
            _alphaOut.Stop();
        }
    }
}

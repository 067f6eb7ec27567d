/*
 * Toggle button with an optional blinking child clip, looked up once in Init and hidden there.
 * ShowBlinkin records the requested state and plays or stops the clip. The Enabled override
 * re-applies visibility, so the clip shows only while blinking is on and the button is enabled.
 */
using Flash;
using Flash.Controls;

namespace FlashView.Controls
{
    public class AnimatedToggleButton : ToggleButton
    {
        private const string AnimationName = "message_mc";

        private MovieClip _messageBlink;

        public AnimatedToggleButton()
        {
        }

        protected override void Init()
        {
            base.Init();
            _messageBlink = GetChildByName(AnimationName) as MovieClip;
            if (_messageBlink != null)
                _messageBlink.Visible = false;
        }

        private bool _isBlinking;

        public void ShowBlinkin(bool show)
        {
            // Stored before the null check so that a later Enabled change still uses the requested
            // state.
            _isBlinking = show;
            if (_messageBlink == null) 
                return;
            _messageBlink.Visible = _isBlinking && Enabled;
            if (_isBlinking)
                _messageBlink.Play();
            else
                _messageBlink.Stop();
        }

        public override bool Enabled
        {
            get { return base.Enabled; }
            set
            {
                base.Enabled = value;
                if (_messageBlink == null)
                    return;
                _messageBlink.Visible = _isBlinking && value;
            }
        }
    }
}

/*
 * Toggle button with a blinking message indicator. ShowBlinkin plays or stops the indicator, and
 * it is visible only while blinking is requested and the button is enabled.
 */
using Flash;
using Flash.Controls;

namespace FlashView.Controls
{
    public class ChatToggleButton : ToggleButton
    {
        [Bind("message_mc")]
        private readonly Control _messageBlink = new Control();

        private bool _isBlinking;

        protected override void Init()
        {
            base.Init();
            _messageBlink.Visible = false;
        }

        public void ShowBlinkin(bool show)
        {
            _isBlinking = show;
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
                // Disabling hides the indicator without forgetting the request, so enabling the
                // button again shows it.
                _messageBlink.Visible = _isBlinking && value;
            }
        }
    }
}

/*
 * Gold counter button that shows the gold amount, a question mark while billing is inactive and an
 * optional waiting animation. GoldResourceControlHandler replaces the number with an offline
 * placeholder whenever a value is set while billing is inactive. Turning IsBillingActive back on
 * reassigns the handler's value to itself so the real number is drawn again. PlayWaitingAnimation
 * restarts the clip only when it goes from off to on.
 */
using Flash;
using Flash.Controls;
using UILocalization;

namespace FlashView.Controls.Resources
{
    internal class GoldResourceControlHandler : ResourceControlHandler
    {
        private readonly GoldResourceControl _control;

        public GoldResourceControlHandler(GoldResourceControl control, TextField textField)
            : base(control, textField)
        {
            _control = control;
        }

        public override int Value
        {
            get { return base.Value; }
            set
            {
                base.Value = value;
                // Runs after the base setter, so the offline placeholder overwrites whatever
                // number it wrote.
                if (_control.IsBillingActive == false)
                    TextField.Text = TextResources.BillingOfflineGoldValue;
            }
        }
    }

    internal class GoldResourceControl : Button
    {
        private bool _isBillingActive;
        private bool _playWaitingAnimation;

        [Bind("anim")] private readonly MovieClip _anim = new MovieClip();

        [Bind("question_mc")] private readonly Control _question = new Control();

        [Bind("value_txt")] private readonly TextField _txtValue = new TextField();

        protected override void Init()
        {
            base.Init();
            // Stops and hides the waiting clip before any value is shown.
            PlayWaitingAnimation = false;
            Handler = new ResourceControlHandler(this, _txtValue);
        }

        public ResourceControlHandler Handler { get; private set; }

        public bool IsBillingActive
        {
            get { return _isBillingActive; }
            set
            {
                _isBillingActive = value;
                _question.Visible = !_isBillingActive;
                if (_isBillingActive == false)
                {
                    _txtValue.Text = TextResources.BillingOfflineGoldValue;
                }
                else
                {
                    // Reassigning the same value makes the handler redraw the number that the
                    // offline placeholder had replaced. Handler is set in Init, so this needs Init
                    // to have run first.
                    Handler.Value = Handler.Value;
                }
            }
        }

        public bool PlayWaitingAnimation
        {
            get { return _playWaitingAnimation; }
            set
            {
                // Only the off-to-on change restarts from frame 2. Setting true again lets the
                // clip keep playing.
                if (_playWaitingAnimation == false && value)
                {
                    _anim.GotoAndPlay(2);
                }
                _playWaitingAnimation = value;
                if (value == false)
                    _anim.GotoAndStop(1);
                _anim.Visible = value;
            }
        }
    }
}

namespace FlashView.Overtips.Controls
{
    using System;

    using Flash;
    using Flash.Tweens;

    using FlashView.Controls.Bath;
    using FlashView.ViewEntities;

    /// <summary>
    /// The resources a finished cycle gave, flying up from the building and fading out.
    /// </summary>
    internal class FlyOffResOvertip : BaseOvertip
    {
        /// <summary>
        /// Length of the flight, in seconds.
        /// </summary>
        private const float FlyDuration = 1.5f;

        /// <summary>
        /// How far the resources rise, in pixels.
        /// </summary>
        private const float FlyHeight = 60f;

        [Bind("res_mc")]
        private readonly ResourceIcon _resIcon = new ResourceIcon();

        [Bind("value_txt")]
        private readonly TextField _txtValue = new TextField();

        [Bind("premium_txt")]
        private readonly TextField _txtPremium = new TextField();

        private Tween<FlyOffResOvertip> _flyAnimation;
        private Action _flyFinished;
        private float _worldY;
        private float _flyProgress;

        public override float WorldY
        {
            get { return _worldY; }
            set
            {
                _worldY = value;
                Y = _worldY - FlyHeight * _flyProgress;
            }
        }

        /// <summary>
        /// The share of the flight done: the overtip rises and fades with it.
        /// </summary>
        public float FlyProgress
        {
            get { return _flyProgress; }
            set
            {
                _flyProgress = value;
                Y = _worldY - FlyHeight * _flyProgress;
                Alpha = 1f - _flyProgress;
            }
        }

        /// <summary>
        /// Starts the flight of count resources (premiumCount of them the premium share, shown
        /// apart when there is one); finished runs when the flight ends.
        /// </summary>
        public void StartFlyAnimation(ResourceIconType iconType, int count, int premiumCount, Action finished)
        {
            _resIcon.SwitchToResource(iconType);
            _txtValue.Text = "+" + count;
            _txtPremium.Visible = premiumCount > 0;
            _txtPremium.Text = "+" + premiumCount;
            _flyFinished = finished;

            if (_flyAnimation == null)
            {
                _flyAnimation = new Tween<FlyOffResOvertip>(this, overtip => overtip.FlyProgress, Easing.EaseOut, EasingType.Quadratic, 0f, 1f, FlyDuration);
                _flyAnimation.MotionFinish += OnFlyFinished;
            }

            FlyProgress = 0f;
            _flyAnimation.Start();
        }

        private void OnFlyFinished()
        {
            Visible = false;
            if (_flyFinished != null)
            {
                _flyFinished();
            }
        }
    }
}

/*
 * Shows one faction hero as a male and a female toggle button plus a glow, placed in a bottom
 * corner of the screen. Selected checks or unchecks both toggles together and controls the glow.
 * The Gender setter switches the widget between its two frames. Init turns off AutoCheck and
 * forwards each CheckedChanged from either toggle as SelectionChanged.
 */
using System;
using Flash;
using Flash.Controls;
using Flash.Utils;
using ViewModel.Entities;

namespace FlashView.Widgets
{
    /// <summary>
    /// Two frames match the Gender setter, which only goes to frame 1 or frame 2.
    /// </summary>
    [FramesCountConstraint(2)]
    internal class FractionHeroWidget : Widget
    {
        private readonly bool _allignToRight;
        private Gender _gender;
        private bool _enabled;

        [Bind("man_mc")]
        private readonly ToggleButton _tbMan = new ToggleButton();

        [Bind("woman_mc")]
        private readonly ToggleButton _tbWoman = new ToggleButton();

        [Bind("glow_mc")]
        private readonly MovieClip _glow = new MovieClip();

        public FractionHeroWidget(bool allignToRight)
        {
            _allignToRight = allignToRight;
        }

        public event Action SelectionChanged;

        public bool Selected
        {
            // Counts as selected if either toggle is checked, although the setter always sets
            // both.
            get { return _tbMan.Checked || _tbWoman.Checked; }
            set
            {
                _tbMan.Checked = value;
                _tbWoman.Checked = value;
                _glow.Visible = value;
                if (value)
                {
                    // The glow animation restarts from frame 2 on each selection; deselecting only
                    // hides it.
                    _glow.GotoAndPlay(2);
                }
            }
        }

        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                _enabled = value;

                _tbMan.Enabled = _enabled;
                _tbWoman.Enabled = _enabled;
            }
        }

        public Gender Gender
        {
            get { return _gender; }
            set
            {
                _gender = value;
                // Male goes to frame 2; every other Gender value goes to frame 1.
                GotoAndStop(Gender == Gender.Male ? 2 : 1);
            }
        }

        protected override void Init()
        {
            base.Init();
            _tbMan.AutoCheck = false;
            _tbWoman.AutoCheck = false;

            _tbMan.CheckedChanged += OnChecked;
            _tbWoman.CheckedChanged += OnChecked;
        }

        private void OnChecked(object sender, EventArgs e)
        {
            EventHelper.Invoke(SelectionChanged);
        }

        protected override void OnLayout(int width, int height)
        {
            // Sits at the bottom edge, on the right or the left depending on the constructor flag.
            X = _allignToRight ? width - Width : 0;
            Y = height - Height;
        }
    }
}

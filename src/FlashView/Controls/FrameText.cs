/*
 * Sizes a bound background clip around a bound text field so the frame follows the text's measured
 * size plus fixed margins. Init records those margins and the text's starting size, which the mode
 * setter and SetText rely on, so Init must run before text is set or the mode changed. Changing
 * the mode reconfigures the field's wrapping and autosizing, then reruns the layout with the
 * current text.
 */
using Flash;
using Flash.Controls;

namespace FlashView.Controls {
    public class FrameText : SystemTooltipControl {
        #region Fields (1) 

        [Bind("txt")] private readonly TextField _text = new TextField();
        [Bind("txtBack")] private readonly MovieClip _frame = new MovieClip();
        private float _deltaWidth;
        private float _deltaHeight;
        private float _initialTextWidth;
        private float _initialTextHeight;
        private FrameTextMode _frameTextMode;
        #endregion Fields 

        public FrameText() {
        }

        #region Properties (1) 

        public FrameTextMode FrameTextMode {
            get {
                return _frameTextMode;
            }
            set {
                if(_frameTextMode == value) {
                    return;
                }
                _frameTextMode = value;
                switch(FrameTextMode) {
                    case FrameTextMode.AutosizeWidth:
                    case FrameTextMode.KeepMinWidth:
                        _text.MultiLine = false;
                        _text.AutoWidth = true;
                        break;
                    case FrameTextMode.AutosizeHeight:
                        _text.MultiLine = true;
                        _text.AutoHeight = true;
                        break;
                }
                // Forced so the frame is resized for the new mode even though the text itself is
                // unchanged.
                SetText(_text.Text, true);
            }
        }
        #endregion Properties 

        #region Methods (2) 

        protected override void Init() {
            base.Init();

            // Margins between frame and text are reused on every resize: a 120-wide frame around
            // 100-wide text gives 20.
            _deltaWidth = _frame.Width - _text.Width;
            _deltaHeight = _frame.Height - _text.Height;
            _initialTextWidth = _text.Width;
            _initialTextHeight = _text.Height;
            _text.Align = TextAlignment.MiddleCenter;
        }

        public void SetText(string text) {
            SetText(text, false);
        }

        private void SetText(string text, bool forceRefresh) {
            // Skips layout when the text is unchanged, unless a refresh is forced.
            if(_text.Text == text && !forceRefresh) {
                return;
            }
            _text.Text = text;
            _text.UpdateLocalBounds();

            // Modes other than the three handled below leave both sizes at zero.
            float newWidth = 0;
            float newHeight = 0;

            switch (FrameTextMode) {
                case FrameTextMode.AutosizeWidth:
                case FrameTextMode.KeepMinWidth:
                    bool useMinimumSize = FrameTextMode == FrameTextMode.KeepMinWidth;
                    // KeepMinWidth never shrinks below the starting width: with initial width 100,
                    // margin 20 and text measuring 60, the frame becomes 120 rather than 80.
                    newWidth = (useMinimumSize && _text.Width < _initialTextWidth) ? _initialTextWidth + _deltaWidth : _text.Width + _deltaWidth;
                    newHeight = _initialTextHeight + _deltaHeight;
                    break;
                case FrameTextMode.AutosizeHeight:
                    newWidth = _initialTextWidth + _deltaWidth;
                    newHeight = _text.Height + _deltaHeight;
                    break;
            }

            _frame.Width = newWidth;
            _frame.Height = newHeight;
            _frame.UpdateLocalBounds();
            _frame.X = 0;

            // Centres the text horizontally in the frame: a 120-wide frame and 80-wide text put
            // the text at X 20.
            _text.X = (_frame.Width - _text.Width) / 2;

            UpdateLocalBounds();
        }


        #endregion Methods 
    }
}

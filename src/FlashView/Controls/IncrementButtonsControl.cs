/*
 * A pair of plus and minus buttons that change an integer Value within Min..Max and raise
 * ValueChanged. A quick click changes the value by ResourceDelta. Holding a button subscribes a
 * Render handler that waits CLICK_DELAY ms, then applies growing steps every INC_DELAY ms until
 * the button is released or the pointer leaves it. MouseDown, release and Click share the
 * timestamp fields, so the last stamped press or release decides both whether a click counts and
 * when auto-repeat starts.
 */
using System;
using Flash;
using Flash.Controls;
using CydeRa;
using ViewModel.Utils;

namespace FlashView.Controls
{
    internal class IncrementButtonsControl: Control
    {
        private enum IncrementType
        {
            Increment,
            Decrement
        }

        /// <summary>
        /// Cap for the step multiplier during auto-repeat.
        /// </summary>
        private const int MAX_COEFF = 10;
        private const int CLICK_DELAY = 500;
        private const int INC_DELAY = 100;

        /// <summary>
        /// Time of the last press or release. A click counts only within CLICK_DELAY ms of it, and
        /// auto-repeat starts CLICK_DELAY ms after it.
        /// </summary>
        private DateTime _curTime;
        /// <summary>
        /// Time of the last auto-repeat step; it keeps steps INC_DELAY ms apart.
        /// </summary>
        private DateTime _tickTime;

        private IncrementType _currentIncType;

        private int _min;
        private int _max = Int32.MaxValue;
		private int _value;
        private bool _enabled;

        private int _resourceDelta = 1;
        /// <summary>
        /// Multiplier applied to ResourceDelta. It is 1 for a click and grows while a button is
        /// held.
        /// </summary>
        private int _koeff = 1;

        [Bind("minus_btn")]
        private readonly Button _buttonGuildResDecrement = new Button();

        [Bind("plus_btn")]
        private readonly Button _buttonGuildResIncrement = new Button();

        public event Action ValueChanged;

        /// <summary>
        /// Raising Min above Value pulls Value up through the Value setter, which raises
        /// ValueChanged.
        /// </summary>
        public int Min
        {
            get { return _min; }
            set 
            {
                _min = value;
                if (_value < value)
                {
                    Value = value;
                }
                UpdateButtonsState();
            }
        }

        public int Max
        {
            get { return _max; }
            set 
            {
                _max = value;
                if (_value > value)
                {
                    Value = value;
                }
                UpdateButtonsState();
            }
        }

        /// <summary>
        /// Stores any value without clamping. Button states are refreshed every time, but
        /// ValueChanged fires only on an actual change.
        /// </summary>
        public int Value
        {
            get { return _value; }
            set 
            {
                bool isChanged = _value != value;
                _value = value;
                UpdateButtonsState();
                if (isChanged)
                {
                    EventHelper.Invoke(ValueChanged);
                }
            }
        }

        public virtual bool Enabled
        {
            get { return _enabled; }
            set 
            {
                _enabled = value;
                UpdateButtonsState(); 
            }
        }

        public int ResourceDelta
        {
            get { return _resourceDelta; }
            set
            {
                // When CLI.DataAssert returns true for the positivity check, the delta falls back
                // to 1; otherwise the given value is stored.
                if (CLI.DataAssert(value > 0, "Incorrect resource delta value. Value can't be less or equal zero."))
                {
                    _resourceDelta = 1;
                }
                else
                {
                    _resourceDelta = value;
                }
            }
        }

        protected override void Init()
        {
            base.Init();
            _buttonGuildResIncrement.DoubleClickEnabled = false;
            _buttonGuildResDecrement.DoubleClickEnabled = false;
            _buttonGuildResIncrement.MouseDown += (o, s) => OnIncrementMouseDown(IncrementType.Increment);
            _buttonGuildResDecrement.MouseDown += (o, s) => OnIncrementMouseDown(IncrementType.Decrement);
            _buttonGuildResIncrement.MouseUp += (o, s) => OnIncrementMouseUp();
            _buttonGuildResDecrement.MouseUp += (o, s) => OnIncrementMouseUp();
            // Moving the pointer off a button counts as a release and stops auto-repeat.
            _buttonGuildResIncrement.MouseOut += (o, s) => OnIncrementMouseUp();
            _buttonGuildResDecrement.MouseOut += (o, s) => OnIncrementMouseUp();
            _buttonGuildResIncrement.Click += (o, s) => OnIncrementMouseClick(IncrementType.Increment);
            _buttonGuildResDecrement.Click += (o, s) => OnIncrementMouseClick(IncrementType.Decrement);
        }

        private void OnIncrementMouseClick(IncrementType increment)
        {
            // A click is applied only if it arrives within CLICK_DELAY ms of the last stamped
            // press or release. Because _koeff was reset to 1, it moves Value by one
            // ResourceDelta.
            if ((DateTime.UtcNow - _curTime).TotalMilliseconds < CLICK_DELAY)
            {
                _currentIncType = increment;
                UpdateValue();
            }
        }

        private void OnIncrementMouseDown(IncrementType increment)
        {
            _currentIncType = increment;
            _koeff = 1;
            _curTime = DateTime.UtcNow;
            _tickTime = DateTime.UtcNow;
            // OnIncrementTick now runs on each render until OnIncrementMouseUp unsubscribes it.
            Render += OnIncrementTick;
        }

        private void OnIncrementMouseUp()
        {
            _koeff = 1;
            _tickTime = DateTime.UtcNow;
            _curTime = DateTime.UtcNow;
            Render -= OnIncrementTick;
        }


        private void OnIncrementTick(object sender, Event e)
        {
            if ((DateTime.UtcNow - _curTime).TotalMilliseconds < CLICK_DELAY)
            {
                return;
            }
            // Each step raises the multiplier by 2 before applying it, capped at MAX_COEFF. With a
            // delta of 1 the held steps are 3, 5, 7, 9, 10, 10 and so on.
            if ((DateTime.UtcNow - _tickTime).TotalMilliseconds >= INC_DELAY)
            {
                _koeff += 2;
                if (_koeff > MAX_COEFF)
                {
                    _koeff = MAX_COEFF;
                }
                UpdateValue();
                _tickTime = DateTime.UtcNow;
            }
        }

        /// <summary>
        /// Applies ±ResourceDelta×_koeff and clamps the result to Min..Max; for example, Value 95,
        /// Max 100 and a step of 7 give 100. It writes the field directly and raises ValueChanged
        /// even when clamping leaves Value unchanged.
        /// </summary>
        private void UpdateValue()
        {
            var change = ResourceDelta * _koeff;
            if (_currentIncType == IncrementType.Decrement)
            {
                change *= -1;
            }
            int newValue = _value + change;
            if (newValue > Max)
            {
                _value = Max;
            }
            else if (newValue < Min)
            {
                _value = Min;
            }
            else
            {
                _value = newValue;
            }
            UpdateButtonsState();
            EventHelper.Invoke(ValueChanged);
        }

        /// <summary>
        /// Each button is enabled only while Enabled is true and Value can still move in that
        /// button's direction.
        /// </summary>
        protected virtual void UpdateButtonsState()
        {
            _buttonGuildResDecrement.Enabled = Value > Min && _enabled;
            _buttonGuildResIncrement.Enabled = Value < Max && _enabled;
        }

        protected void SetButtonsVisible(bool isVisible)
        {
            _buttonGuildResDecrement.Visible = _buttonGuildResIncrement.Visible = isVisible;
        }
    }
}

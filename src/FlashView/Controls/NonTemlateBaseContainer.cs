/*
 * A horizontally scrolling strip of items; subclasses supply the item pitch OneStep, the item
 * count and the arrangement. AnchorIndex is the first item in view, and moving to an index clamps
 * it to [0, VisibleItemsCount - StackCount]. The strip is then placed at StackStartPoint -
 * AnchorIndex * OneStep, either with a 0.22 second tween or directly. Steps, page scrolls, the
 * mouse wheel and EnsureVisible all go through MoveToIndex, and each finished or stopped move
 * raises PanelUpdated. Init must run before an animated move, since the tween is created there.
 */
using System;
using System.Linq;
using Flash;
using Flash.Controls;
using FlashView.Utils;
using FlashView.ViewEntities;
using Flash.Tweens;
using Flash.Utils;

namespace FlashView.Controls
{
    internal abstract class NonTemlateBaseContainer : Control
    {
        #region Constants

        private const int DEFAULT_STACK_SIZE = 5;
        private const float TWEEN_ANIMATION_DURATION = 0.22f;

        #endregion

        #region Private members

        /// <summary>
        /// Number of items visible at once.
        /// </summary>
        private int _stackCount;
        private Tween<Control> _tween;
        /// <summary>
        /// Index of the leftmost item in view.
        /// </summary>
        private int _anchorIndex;

        #endregion

        protected NonTemlateBaseContainer()
        {
            // The setter calls the abstract ArrangeControls, so the subclass override runs here,
            // before the subclass constructor body.
            StackCount = DEFAULT_STACK_SIZE;

            // Hidden until ShowPanel is called.
            Visible = false;
        }

        public event System.EventHandler<EventArgs> PanelUpdated;

        #region Public

        public abstract float OneStep { get; }
        public float StackWidth
        {
            // Example: a pitch of 60 with 5 items in view gives 300.
            get { return OneStep * StackCount; }
        }

        public int StackCount
        {
            get { return _stackCount; }
            set
            {
                _stackCount = value;
                ArrangeControls();
            }
        }

        public float MaskOffset { get; set; }

        public float StackStartPoint { get; set; }

        #endregion

        #region Protected

        protected abstract int VisibleItemsCount { get; }

        public int AnchorIndex
        {
            get { return _anchorIndex; }
            protected set
            {
                _anchorIndex = value;
                OnAnchorIndexChanged();
            }
        }

        protected override void Init()
        {
            base.Init();

            // The X at Init is the resting position for index 0 and the base for every later
            // target.
            StackStartPoint = X;
            _tween = new Tween<Control>(this, container => container.X, Easing.EaseInOut, EasingType.Cubic);
            _tween.End = X;
            // Both a finished and an interrupted tween refresh bounds and notify listeners.
            _tween.MotionFinish += Refresh;
            _tween.MotionStop += Refresh;
        }

        #endregion

        #region Public

        public void Refresh()
        {
            UpdateLocalBounds();
            InvokePanelUpdated();
        }

        #endregion

        #region Protected

        protected abstract void SetItemsPanelState(PanelState value);

        protected abstract void ArrangeControls();

        protected void RescaleAndRefresh()
        {
            ArrangeControls();
            Refresh();
        }

        protected PanelState CurrentPanelState { get; private set; }

        #endregion

        #region Event Dispatching

        public void SetPanelState(PanelState value)
        {
            CurrentPanelState = value;
            SetItemsPanelState(value);
        }

        public void InvokePanelUpdated()
        {
            EventHelper.Invoke(PanelUpdated, this);
        }

        protected void StartTweenTo(float end)
        {
            // Stopping first makes a new move start from the current, possibly mid-tween, X.
            _tween.Stop();
            _tween.Begin = X;
            _tween.End = end;
            _tween.Duration = TWEEN_ANIMATION_DURATION;
            _tween.Start();
        }

        #endregion

        #region  New logic

        public bool CanStepLeft
        {
            get { return AnchorIndex > 0; }
        }

        public bool CanStepRight
        {
            // Example: 8 items with 5 in view allow stepping right while the anchor is below 3.
            get { return AnchorIndex < VisibleItemsCount - StackCount; }
        }

        #region Public

        public void StepToLeft()
        {
            if (!CanStepLeft)
            {
                return;
            }

            MoveForDelta(-1);
        }

        public void ScrollToLeft()
        {
            if (!CanStepLeft)
            {
                return;
            }

            // Page moves may overshoot; MoveToIndex clamps them.
            MoveForDelta(-StackCount);
        }

        public void StepToRight()
        {
            if (!CanStepRight)
            {
                return;
            }

            MoveForDelta(1);
        }

        public void ScrollToRight()
        {
            if (!CanStepRight)
            {
                return;
            }

            MoveForDelta(StackCount);
        }

        #endregion

        #region Private

        private void MoveForDelta(int delta)
        {
            MoveToIndex(AnchorIndex + delta);
        }

        #endregion

        #endregion

        public void MoveToIndex(int index)
        {
            MoveToIndex(index, true);
        }

        protected void MoveToIndex(int index, bool animated)
        {
            if (VisibleItemsCount == 0)
            {
                return;
            }

            // Example: 8 items, 5 in view, index 6 gives min(3, 6) = 3; with 3 items, 3 - 5 = -2
            // clamps to 0.
            int newIndex = System.Math.Max(System.Math.Min(VisibleItemsCount - StackCount, index), 0);
            AnchorIndex = newIndex;

            var stackOffset = StackStartPoint;
            // Example: start point 10, pitch 60, anchor 3 gives X = -170.
            var endPoint = -AnchorIndex*OneStep + stackOffset;

            if (animated)
            {
                StartTweenTo(endPoint);
            }
            else
            {
                // Direct moves refresh at once; animated moves refresh from the tween events.
                X = endPoint;
                Refresh();
            }
        }

        public void ScrollToBegin()
        {
            MoveToIndex(0);
        }

        public virtual void ShowPanel(bool show)
        {
            Visible = show;
        }

        protected override void OnMouseWheel(MouseEvent args)
        {
            base.OnMouseWheel(args);

            // Wheel up steps left, and any other delta steps right.
            if (args.Delta > 0)
            {
                StepToLeft();
            }
            else
            {
                StepToRight();
            }

            // Consumed so that enclosing controls do not also react to the wheel.
            args.StopImmediatePropagation();
        }

        protected void EnsureVisible(int index)
        {
            var endCarrentBoundIndex = AnchorIndex + StackCount;

            //если в пределах текущих границ - ничего не делаем
            if (index >= AnchorIndex && index < endCarrentBoundIndex)
            {
                return;
            }

            //скроллим влево, если выходим за левую границу 
            if (index < AnchorIndex)
            {
                MoveToIndex(index);
            }
            //скроллим вправо, если выходим за правую границу 
            if (index >= endCarrentBoundIndex)
            {
                // Example: anchor 0, 5 in view, index 7 moves the anchor to 3, making item 7 the
                // last visible slot.
                MoveToIndex(index - StackCount + 1);
            }
        }

        protected virtual void OnAnchorIndexChanged()
        {
        }
    }
}

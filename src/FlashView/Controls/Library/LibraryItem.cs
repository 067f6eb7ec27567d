/*
 * Renders one library slot: the first talent of its LibrarySlot, a count when the slot holds more
 * than one, an active frame and a new-talent icon, redrawn whenever the slot raises Updated. Left
 * press starts a drag, while right press or double click dispatches a quick drop of the talent to
 * the talent set. Clicks and hovers are dispatched as events. Fade and MoveTo run quadratic
 * ease-in-out tweens created in Init, so they depend on Init having run, and each can report
 * completion through a one-shot callback.
 */
namespace FlashView.Controls.Library
{
    #region Using Directives

    using System;
    using System.Linq;

    using DragNDrop;

    using Events;

    using Flash;
    using Flash.Controls;
    using Flash.Tweens;

    using CydeRa;

    using UILocalization;

    using ViewModel;
    using ViewModel.Entities;

    #endregion

    internal class LibraryItem : UpgradeTalentItem
    {
        #region Constants and Fields
        private Tween<LibraryItem> _alphaAnim;
        private Tween<LibraryItem> _slideXAnim;
        private Tween<LibraryItem> _slideYAnim;

        private LibrarySlot _data;

        /// <summary>
        /// One-shot completion callbacks, each replaced by the next Fade or MoveTo call.
        /// </summary>
        private Action<LibraryItem> _finishAlphaCallback;
        private Action<LibraryItem> _slideCallback;
        #endregion

        #region Controls

        [Bind("activeFrame")]
        private readonly Control _activeTalantFrame = new Control();
        [Bind("new_mc")]
        private readonly Control _newTalentIcon = new Control();
        [Bind("count")]
        private readonly TextField _txtCount = new TextField();

        [Bind("anim_mc")]
        private readonly MovieClip _newTalentAnimation = new MovieClip();

        #endregion
        #region Constructors and Destructors

        public LibraryItem()
        {
        }
        #endregion

        #region Public Properties

        public LibrarySlot Data
        {
            get { return _data; }

            set
            {
                // Unhooks the old slot before switching; the new value is rendered at once, so
                // assigning null clears the visuals.
                if (_data != null)
                {
                    _data.Updated -= UpdateVisual;
                    _data = null;
                }
                _data = value;
                UpdateVisual(_data);
                if (_data != null)
                {
                    _data.Updated += UpdateVisual;
                }
            }
        }

        public override Talent Talent
        {
            get
            {
                return base.Talent;
            }
            // Assigning is not supported; the shown talent comes only from Data, and UpdateVisual
            // writes base.Talent.
            set
            {
                CLI.Assert("Not implemented");
            }
        }

        #endregion

        #region Methods
        protected virtual void UpdateVisual(LibrarySlot slot)
        {
            // Only the first talent of the slot is displayed; an empty slot renders as no talent.
            Talent talent = slot != null ? slot.Talents.FirstOrDefault() : null;
            base.Talent = talent;
            _activeTalantFrame.Visible = talent != null && talent.IsActive;
            ShowNewIcon(talent != null && talent.IsNew);
            // The position keeps only the talent's level; with no talent it is the invalid
            // position.
            TalentPosition = talent != null ? new LevelColumn {Level = talent.Level} : LevelColumn.InvalidPosition;

            UpdateCounter();
        }

        private void ShowNewIcon(bool show)
        {
            _newTalentIcon.Visible = show;
            if (show)
            {
                // The icon animation restarts from frame 1 each time it is shown and is held on
                // frame 1 when hidden.
                _newTalentIcon.GotoAndPlay(1);
            }
            else
            {
                _newTalentIcon.GotoAndStop(1);
            }
        }

        private void UpdateCounter()
        {
            // The count is shown only for two or more talents.
            _txtCount.Visible = Data != null && Data.TalentsCount > 1;
            _txtCount.Text = Data != null ? Data.TalentsCount.ToString() : string.Empty;
        }
        
        protected override void Init()
        {
            base.Init();
            _activeTalantFrame.Visible = false;
            _newTalentAnimation.Visible = false;

            _alphaAnim = new Tween<LibraryItem>(this, item => item.Alpha, Easing.EaseInOut, EasingType.Quadratic);
            _slideXAnim = new Tween<LibraryItem>(this, item => item.X, Easing.EaseInOut, EasingType.Quadratic);
            _slideYAnim = new Tween<LibraryItem>(this, item => item.Y, Easing.EaseInOut, EasingType.Quadratic);

            _alphaAnim.MotionFinish += OnAlphaAnimFinished;
            // Only the X tween reports the slide end; both tweens get the same duration and start
            // together, so they finish together.
            _slideXAnim.MotionFinish += OnSlideFinished;
        }

        private void OnAlphaAnimFinished()
        {
            if (_finishAlphaCallback != null)
            {
                Action<LibraryItem> callback = _finishAlphaCallback;
                // Cleared before the call so a callback runs at most once per Fade.
                _finishAlphaCallback = null;
                callback(this);
            }
        }

        private void OnSlideFinished()
        {
            if (_slideCallback != null)
            {
                _slideCallback(this);
                _slideCallback = null;
            }
        }

        public void Fade(float duration, float endAlpha, Action<LibraryItem> finishCallback = null)
        {
            // Stopping first lets a new fade replace a running one; starting from the current
            // alpha keeps an interrupted fade smooth, and the old callback is dropped without
            // being called.
            _alphaAnim.Stop();
            _alphaAnim.Duration = duration;
            _alphaAnim.Begin = Alpha;
            _alphaAnim.End = endAlpha;
            _finishAlphaCallback = finishCallback;
            _alphaAnim.Start();
        }

        public void MoveTo(float duration, float x, float y, Action<LibraryItem> slideCallback = null)
        {
            // Same replacement rule as Fade: running slides stop and the new one starts from the
            // current position.
            _slideXAnim.Stop();
            _slideYAnim.Stop();
            _slideXAnim.Begin = X;
            _slideYAnim.Begin = Y;
            _slideXAnim.End = x;
            _slideYAnim.End = y;
            _slideXAnim.Duration = _slideYAnim.Duration = duration;
            _slideCallback = slideCallback;

            _slideXAnim.Start();
            _slideYAnim.Start();
        }
        
        public void StartDrag()
        {
            // No drag starts when the icon has no image or there is no talent.
            DragObject dragObj = CreateDragObject();
            if (dragObj != null)
            {
                DnDController.TryStartDrag(dragObj);
            }
        }

        public void QuickDropInv2TalentSet(string soundToPlay)
        {
            DragObject dragObj = CreateDragObject();
            if (dragObj != null && Talent != null)
            {
                // The event carries the drag object, the talent's level and the sound name, which
                // may be null.
                DispatchEvent(new QuickDropLibraryEvent(dragObj, Talent.Level, soundToPlay));
            }
        }

        protected override DragObject CreateDragObject()
        {
            if (Icon.Image == null)
            {
                return null;
            }

            if (Talent == null)
            {
                return null;
            }

            return new LibraryDragObject(Talent, Icon);
        }

        protected override void SendClickTalentEvent()
        {
            // The click event lists every talent in the slot, not only the displayed one.
            DispatchEvent(new ClickToTalentEvent(Data.Talents.ToList()));
        }

        protected override void OnMouseDown(MouseEvent args)
        {
            if (args.Button == MouseButton.Left)
            {
                StartDrag();
            }
            else if (args.Button == MouseButton.Right)
            {
                // A right press quick-drops with the "ButtonCancelSmall" sound, while a left
                // double click quick-drops with no sound.
                QuickDropInv2TalentSet("ButtonCancelSmall");
            }
        }

        protected override void OnMouseDoubleClick(MouseEvent args)
        {
            if (args.Button == MouseButton.Left)
            {
                QuickDropInv2TalentSet(null);
            }
            else if (args.Button == MouseButton.Right)
            {
                QuickDropInv2TalentSet("ButtonCancelSmall");
            }
        }

        protected override void OnMouseOver(MouseEvent args)
        {
            base.OnMouseOver(args);
            // Hover events send the current talent, which may be null for an empty slot, together
            // with a flag that is true on entry and false on exit.
            DispatchEvent(new MouseOverLibraryItemEvent(Talent, true));
        }

        protected override void OnMouseOut(MouseEvent args)
        {
            base.OnMouseOut(args);
            DispatchEvent(new MouseOverLibraryItemEvent(Talent, false));
        }
        #endregion
    }
}

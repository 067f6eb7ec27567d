/*
 * Holds the talent buttons of one accordion section, plus an optional force-addition item that
 * takes the first grid cell. Buttons are clones of a hidden template, kept in a pool. Load
 * recycles the pooled buttons, recomputes RowsCount through UpdateForceAddition and hands out one
 * button per talent. ArrangeTalents then places them on a three-column grid scaled to the current
 * height. The fades tween the alpha of all active buttons and the force item together, then run a
 * single pending callback.
 */
namespace FlashView.Controls.NewHeroManageControls
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using Flash.Controls;
    using Flash.Tweens;
    using Flash;
    using ViewModel.Entities;
    using ViewModel.Models;
    using ViewModel.Utils;

    internal class AccordionTalentsContainer : Control
    {
        /// <summary>
        /// Cells per row, used for row counting and wrapping; column spacing in ArrangeTalents uses
        /// COLUMNS_COUNT.
        /// </summary>
        private const Int32 HorizontalCount = 3;
        private const Single FadeDuration = 0.1f;
        private const int COLUMNS_COUNT = 3;

        [Bind("acctalent_mc")]
        private readonly TalentButton _templateTalent = new TalentButton();

        [Bind("frame_mc")]
        private readonly MovieClip _back = new MovieClip();

        [Bind("force_mc")]
        private readonly ForceAdditionItem _forceAddition = new ForceAdditionItem();

        /// <summary>
        /// Buttons are cloned from the template on demand and reused across Loads. ActiveItems are
        /// the buttons handed out since the last clear.
        /// </summary>
        private readonly ObjectPool<TalentButton> _pool;
        private Tween<AccordionTalentsContainer> _fadeAnim;
        /// <summary>
        /// Callback for the fade in progress; it is cleared before use, so it runs at most once.
        /// </summary>
        private Action _callback;

        /// <summary>
        /// Height at Init, used as the reference when dividing item positions by the current
        /// height.
        /// </summary>
        private Single _initialHeight;

        public AccordionTalentsContainer()
        {
            // The fade tween targets the ItemsAlpha property through an expression tree, so each
            // tween step writes the alpha of every active button and the force item.
            var container = Expression.Parameter(typeof(AccordionTalentsContainer), "container");

            _pool = new ObjectPool<TalentButton>(() => Instantiate(_templateTalent));
            _fadeAnim = new Tween<AccordionTalentsContainer>(this,
                                                             Expression.Lambda<Func<AccordionTalentsContainer, Single>>(Expression.Property(container,
                                                                                                                                            typeof(AccordionTalentsContainer)
                                                                                                                                                .GetMethod("get_ItemsAlpha")),
                                                                                                                        container), Easing.EaseInOut, EasingType.Quadratic);
            _fadeAnim.MotionFinish += OnFadeFinished;
        }

        public Single VerticalOffset { get; set; }

        public Single RowHeight
        {
            get { return _templateTalent.Height; }
        }

        public Int32 RowsCount { get; private set; }

        public Single ItemsAlpha
        {
            get { return 0; }
            set
            {
                foreach (var t in _pool.ActiveItems)
                {
                    t.Alpha = value;
                }

                _forceAddition.Alpha = value;
            }
        }
        
        protected override void Init()
        {
            base.Init();

            // The template serves only as the source for clones, so it stays hidden.
            _templateTalent.Visible = false;
            _initialHeight = Height;
        }

        public void FadeInTalents(Action callback)
        {
            FadeTalents(1, callback);
        }

        public void FadeOutTalents(Action callback)
        {
            FadeTalents(0, callback);
        }

        #region Load

        public LibraryViewModel LibraryViewModel { get; set; }

        public void Load(List<TalentSetItem> talents, Single forceAddition, Hero hero)
        {
            // Previous buttons go back to the pool hidden and reset to the origin before new ones
            // are handed out.
            _pool.ClearAllActiveItems(ui =>
                {
                    ui.Visible = false;
                    ui.X = 0;
                    ui.Y = 0;
                });

            // This sets RowsCount, which the owning item reads to compute its expanded height.
            UpdateForceAddition(forceAddition, talents);

            foreach (var talent in talents)
            {
                var t = _pool.GetNew();
                t.LibraryViewModel = LibraryViewModel;
                t.SetImageSizeMode(ImageSizeMode.AutoSize);
                t.Talent = talent.Talent;
                t.TalentPosition = talent.Pos;
                // Buttons are enabled only for a hired hero who is not in matchmaking.
                t.Enabled = !hero.InMatchmaking && hero.IsHired;
                t.ActiveHero = hero;
                t.Visible = true;
            }
        }

        #endregion

        public void ArrangeTalents()
        {
            // When the force item is visible it fills column 0 of row 0, so talents start at
            // column 1.
            var currentHorizontal = _forceAddition.Visible ? 1 : 0;
            var dynamicHeight = VerticalOffset + (_templateTalent.Height*RowsCount);
            // The ratio of current height to full content height shrinks items while the container
            // is partly open. For example, an offset of 30, 2 rows of 40 and a Height of 55 give a
            // ratio of 0.5.
            var ratio = Height/dynamicHeight;

            if (_forceAddition.Visible)
            {
                _forceAddition.Height = _templateTalent.Height * ratio;
                // Y is divided by Height over the initial height. For example, with Height twice
                // the initial height, an offset of 30 becomes 15.
                _forceAddition.Y = VerticalOffset / (Height / _initialHeight);
            }

            var currentRow = 0;
            foreach (var talentButton in _pool.ActiveItems)
            {
                // The free width is split into three equal gaps, and each column sits after its
                // gaps. For example, a back width of 300 with 80-wide buttons gives gaps of 20 and
                // X values of 20, 120 and 220.
                talentButton.X = (((_back.Width - (_templateTalent.Width * COLUMNS_COUNT)) / COLUMNS_COUNT) * (currentHorizontal + 1)) + (currentHorizontal * _templateTalent.Width);
                talentButton.Y = (VerticalOffset + (currentRow*_templateTalent.Height)) / (Height / _initialHeight);
                talentButton.Height = _templateTalent.Height * ratio;

                currentHorizontal++;

                // After the third cell the layout wraps to column 0 of the next row.
                if (currentHorizontal != HorizontalCount)
                {
                    continue;
                }

                currentHorizontal = 0;
                currentRow++;
            }
        }

        private void FadeTalents(Single endAlpha, Action callback)
        {
            // The current alpha is read from the first talent button, or from the force item when
            // there are no buttons.
            var display = _pool.ActiveItems.FirstOrDefault() ?? (DisplayObject) _forceAddition;
            if (display == null)
            {
                return;
            }

            // Clearing before Stop keeps the previous callback from running if stopping ends the
            // motion.
            _callback = null;
            _fadeAnim.Stop();

            _callback = callback;

            // Duration scales with the alpha distance: a fade from 0.5 to 0 takes 0.05 s, and a
            // full fade takes 0.1 s.
            var duration = Math.Abs(display.Alpha - endAlpha) * FadeDuration;
            _fadeAnim.Duration = duration;
            _fadeAnim.Begin = display.Alpha;
            _fadeAnim.End = endAlpha;
            _fadeAnim.Start();
        }

        private void OnFadeFinished()
        {
            if (_callback == null)
            {
                return;
            }

            // The callback is copied and cleared before it is invoked, so a callback that starts
            // another fade can register a new one.
            var callback = _callback;
            _callback = null;
            callback.Invoke();
        }

        public void UpdateForceAddition(Single forceAddition, List<TalentSetItem> talents)
        {
            // The force item shows only for a positive addition and counts as one extra cell. For
            // example, 5 talents plus the item make 6 cells and 2 rows, while 4 talents alone also
            // make 2 rows.
            _forceAddition.Visible = forceAddition > 0f;
            if (_forceAddition.Visible)
            {
                _forceAddition.TooltipText = string.Format(UILocalization.TextResources.StatAddionByForceItemTooltip, Math.Round(forceAddition));
            }

            var itemsCount = _forceAddition.Visible ? talents.Count + 1 : talents.Count;
            RowsCount = (Int32) Math.Ceiling(itemsCount/((Single) HorizontalCount));
        }
    }
}

/*
 * Shows one stat section of an accordion: a toggle button whose caption totals the talent
 * modifiers for that stat, and a talents container that animates open and closed beneath it. Load
 * fills both parts and sets the start height directly, with no animation. Toggling afterwards
 * tweens AnimatedHeight, which resizes the container and raises SizeChanged on every step. Closing
 * first fades the talents out and only then shrinks. When the tween ends, an opened item lays out
 * and fades in its talents, and ExpandEnded reports the new state.
 */
namespace FlashView.Controls.NewHeroManageControls
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Flash.Controls;
    using Flash.Tweens;
    using Flash;
    using Flash.Utils;
    using FlashView.Utils;
    using ViewModel.Entities;
    using ViewModel.Models;

    internal class AccordionItem : Control
    {
        /// <summary>
        /// Timing for the height tween: the first row costs OneLineExpandDuration, each further row
        /// adds AddLineExpandDuration, and MaxDuration caps the total.
        /// </summary>
        private const Single AddLineExpandDuration = 0.05f;
        private const Single OneLineExpandDuration = 0.075f;
        private const Single MaxDuration = 0.15f;

        [Bind("acc_btn")]
        private readonly AccordionToggleButton _btn = new AccordionToggleButton();

        [Bind("container_mc")]
        private readonly AccordionTalentsContainer _container = new AccordionTalentsContainer();

        /// <summary>
        /// Created in Init and reused for every toggle; it moves AnimatedHeight between the
        /// collapsed and the expanded height.
        /// </summary>
        private Tween<AccordionItem> _expandAnim;
        /// <summary>
        /// The container shrinks to this height when collapsed: half the button height, fixed in
        /// Init.
        /// </summary>
        private float _trimmedBackSize;

        public AccordionItem()
        {
        }

        public StatType StatType { get; private set; }

        public Boolean IsExpanded
        {
            get { return _btn.Checked; }
        }

        public Single ButtonSize
        {
            get { return _btn.Height; }
        }

        /// <summary>
        /// Target of the height tween. Each set resizes the container, raises SizeChanged and
        /// refreshes local bounds, so listeners see every intermediate height.
        /// </summary>
        private Single AnimatedHeight
        {
            get { return _container.Height; }
            set
            {
                _container.Height = value;
                EventHelper.Invoke(SizeChanged);
                UpdateLocalBounds();
            }
        }

        public LibraryViewModel LibraryViewModel
        {
            get { return _container.LibraryViewModel; }
            set { _container.LibraryViewModel = value; }
        }

        public event Action SizeChanged;
        public event Action<AccordionItem, Boolean> ExpandEnded;

        protected override void Init()
        {
            base.Init();

            _btn.Checked = false;
            _trimmedBackSize = _btn.Height / 2f;

            _expandAnim = new Tween<AccordionItem>(this, container => container.AnimatedHeight, Easing.EaseInOut, EasingType.Quadratic);
            // Talent rows inside the container start below the button height.
            _container.VerticalOffset = _btn.Height;

            _expandAnim.MotionFinish += OnMotionFinished;
        }

        /// <summary>
        /// Snaps to the collapsed height without animation. It leaves the button state unchanged
        /// and raises no SizeChanged.
        /// </summary>
        public void Collapse()
        {
            _container.Height = _trimmedBackSize;
            UpdateLocalBounds();
        }

        private void OnCheckedChanged(Object sender, EventArgs e)
        {
            // Stopping first lets a toggle during a running tween restart from the current height
            // instead of jumping.
            _expandAnim.Stop();
            _expandAnim.Begin = _container.Height;
            _expandAnim.End = _btn.Checked ? GetTalentsContainerHeight() : _trimmedBackSize;

            // Example: 3 rows give 0.05*2 + 0.075 = 0.175 s, which the next line caps to 0.15; one
            // row gives 0.075 s.
            _expandAnim.Duration = AddLineExpandDuration*(_container.RowsCount - 1) + OneLineExpandDuration;
            _expandAnim.Duration = Math.Min(MaxDuration, _expandAnim.Duration);

            if (_btn.Checked)
            {
                _expandAnim.Start();
            }
            else
            {
                // Collapsing waits for the fade-out to finish, because Start is passed as the fade
                // callback.
                _container.FadeOutTalents(_expandAnim.Start);
            }
        }

        /// <summary>
        /// Expanded height is all talent rows plus the button. For example, 2 rows of 40 with a
        /// 30-high button give 110.
        /// </summary>
        private Single GetTalentsContainerHeight()
        {
            return _container.RowHeight*_container.RowsCount + _btn.Height;
        }

        private void OnMotionFinished()
        {
            // Talents are arranged only once opening completes and are then faded up to full
            // alpha; a closed item leaves them faded out.
            if (_btn.Checked)
            {
                _container.ArrangeTalents();
                _container.FadeInTalents(null);
            }

            EventHelper.Invoke(ExpandEnded, this, _btn.Checked);
        }

        #region Load

        public void Load(StatType statType, List<TalentSetItem> talents, Hero hero, Boolean expanded, Single forceAddition)
        {
            StatType = statType;

            String buttonStatTooltip;
            // A missing tooltip map or a missing entry for the stat gives an empty tooltip rather
            // than an exception.
            if (hero.GeneralStatTooltips == null || !hero.GeneralStatTooltips.TryGetValue(statType, out buttonStatTooltip))
            {
                buttonStatTooltip = String.Empty;
            }

            _btn.SetImportant(hero.IsImportant(statType));
            _btn.SetStatTooltip(buttonStatTooltip);
            // The handler is detached while the state is set, so loading never starts the tween.
            // Removing it before adding also keeps repeated Loads from subscribing twice.
            _btn.CheckedChanged -= OnCheckedChanged;
            _btn.Checked = expanded;
            _btn.CheckedChanged += OnCheckedChanged;

            UpdateForceTitle(statType, forceAddition, talents);
            _container.Load(talents, forceAddition, hero);

            // Alpha and height jump straight to the end state that the animation would have left.
            _container.ItemsAlpha = expanded ? 1 : 0;
            _container.Height = expanded ? GetTalentsContainerHeight() : _trimmedBackSize;

            if (expanded)
            {
                _container.ArrangeTalents();
            }

            UpdateLocalBounds();
        }

        /// <summary>
        /// For MAX_IN_SET the caption uses the largest single modifier, and for other stats the sum
        /// over all talents; forceAddition is added in both cases. An empty list counts as 0.
        /// </summary>
        private void UpdateForceTitle(StatType statType, Single forceAddition, List<TalentSetItem> talents)
        {
            var value = 0f;

            if (talents.Count > 0)
            {
                value = (statType == StatType.MAX_IN_SET) ?
                    talents.Max(t => GetStatsModifierValue(t.Talent, statType)) : talents.Sum(t => GetStatsModifierValue(t.Talent, statType));
            }

            value += forceAddition;

            // Values above 20 show no decimals and smaller ones show one. For example, 25.4 shows
            // +25 and 12 shows +12.0.
            var title = value > 20 ? "{0}: +{1:0}" : "{0}: +{1:.0}";
            _btn.Text = string.Format(title, StatTypeNameConverter.GetName(statType), value);
        }

        /// <summary>
        /// A talent with no modifier for the stat contributes 0.
        /// </summary>
        private float GetStatsModifierValue(Talent talent, StatType statType)
        {
            TalentStatBuff buff;
            if (talent.StatsModifiers.TryGetValue(statType, out buff))
            {
                return buff.Value;
            }

            return 0;
        }
        #endregion

        /// <summary>
        /// Refreshes the caption and the force item without rebuilding the talent buttons. It
        /// rearranges only when expanded, because a collapsed item arranges its talents when it
        /// next finishes opening.
        /// </summary>
        public void UpdateForceAddition(StatType statType, Single forceAddition, List<TalentSetItem> talents, Boolean expanded)
        {
            UpdateForceTitle(statType, forceAddition, talents);
            _container.UpdateForceAddition(forceAddition, talents);

            if (expanded)
            {
                _container.ArrangeTalents();
            }
        }
    }
}

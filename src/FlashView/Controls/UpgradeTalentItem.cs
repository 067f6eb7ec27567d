/*
 * Drives a talent slot's upgrade overlay, made up of upgrade-level icons, an experience bar with a
 * level indicator, a plus-level marker and a max-rarity stop marker. Setting Talent, OvertipState
 * or moving the mouse over or out of the slot all call ShowOvertip, which decides from the talent,
 * the state flags and the hover whether the upgrade block or the stop marker is visible.
 * UpdateIcons shows icons from ClassUpgradeLevel, which is taken from the talent whenever Talent
 * is assigned.
 */
using System;
using Flash;
using FlashView.DragNDrop;
using FlashView.Events;
using ModelData;
using ViewModel.Entities;
using Talent = ViewModel.Entities.Talent;
using Flash.Controls;
using FlashView.Controls.NewHeroManageControls;
namespace FlashView.Controls
{
    internal abstract class UpgradeTalentItem : BaseTalentItem
    {
        [Bind("upgradeIco")] private readonly Control _upgradeIcon1 = new Control();
        [Bind("upgradeIco2")] private readonly Control _upgradeIcon2 = new Control();
        [Bind("upgradeIco3")] private readonly Control _upgradeIcon3 = new Control();
        [Bind("plusLevel")] private readonly MovieClip _plusLevel = new MovieClip();
        [Bind("upgrade_bar")] private readonly ProgressBar _upgradeBar = new ProgressBar();
        [Bind("upgradeLevel")] private readonly UpgradeLevelIndicator _upgradeLevelIndicator = new UpgradeLevelIndicator();
        [Bind("stop_mc")] private readonly MovieClip _cantUpgradeNotificator = new MovieClip();

        private bool _isAddsLevel;
        /// <summary>
        /// Used as bit flags: the Upgrade bit forces the upgrade block on without hover, and any
        /// non-None value allows the stop marker to show.
        /// </summary>
        private OvertipState _overtipState;

        protected abstract DragObject CreateDragObject();

        public override Talent Talent
        {
            get { return base.Talent; }
            set
            {
                base.Talent = value;
                // A null talent gives level 0, which hides all three upgrade icons.
                ClassUpgradeLevel = value == null ? 0 : value.ClassUpgadeLevel;
                // Runs before the plus-level reset below, so the flag set by IsAddsLevel wins over
                // what ShowUpgradeBlock chose for _plusLevel.
                ShowOvertip(IsMouseOver());
                UpdateIcons();
                _plusLevel.Visible = _isAddsLevel;
            }
        }

        public bool IsAddsLevel
        {
            get { return _isAddsLevel; }
            set
            {
                _plusLevel.Visible = value;
                _isAddsLevel = value;
            }
        }

        private int ClassUpgradeLevel { get; set; }

        public OvertipState OvertipState
        {
            get { return _overtipState; }
            set { _overtipState = value; ShowOvertip(IsMouseOver());}
        }

        protected override void Init()
        {
            base.Init();
            UpdateIcons();
            // The chained assignment turns off visibility and mouse input together, so these
            // overlays never catch clicks meant for the slot. Icons start hidden because
            // ClassUpgradeLevel is still 0 here.
            _plusLevel.Visible = _plusLevel.MouseChildren = _plusLevel.MouseEnabled = false;
            _upgradeBar.Visible = _upgradeBar.MouseChildren = _upgradeBar.MouseEnabled = false;
            _upgradeLevelIndicator.Visible = _upgradeLevelIndicator.MouseChildren = _upgradeLevelIndicator.MouseEnabled = false;
            _cantUpgradeNotificator.Visible = _cantUpgradeNotificator.MouseChildren = _cantUpgradeNotificator.MouseEnabled = false;
        }
        
        private void UpdateIcons()
        {
            // Icons stack cumulatively: level 2 shows icons 1 and 2, and level 0 or below shows
            // none.
            _upgradeIcon1.Visible = ClassUpgradeLevel >= 1;
            _upgradeIcon2.Visible = ClassUpgradeLevel >= 2;
            _upgradeIcon3.Visible = ClassUpgradeLevel >= 3;
        }

        private void ShowOvertip(bool show)
        {
            if (Talent == null)
            {
                ShowUpgradeBlock(false);
                _cantUpgradeNotificator.Visible = false;
            }
            else
            {
                // The block is requested either by the Upgrade flag or by the caller, which passes
                // true on hover.
                bool a = (_overtipState & OvertipState.Upgrade) == OvertipState.Upgrade || show;
                bool isMaxStars = Talent.Rarity == TalentRarity.Rarity5;
                ShowUpgradeBlock(a && !isMaxStars);
                // A Rarity5 talent cannot be upgraded, so it gets the stop marker instead of the
                // bar, though only while some overtip state is set.
                _cantUpgradeNotificator.Visible = isMaxStars && _overtipState != OvertipState.None;
            }
        }

        private void ShowUpgradeBlock(bool show)
        {
            _upgradeBar.Visible = _upgradeLevelIndicator.Visible = show;
            // The plus marker and the upgrade block share the spot, so the marker shows only while
            // the block is hidden.
            _plusLevel.Visible = IsAddsLevel && !show;
            if (!show) return;

            // A fraction such as 0.456 becomes 45, the bar's percent value.
            _upgradeBar.Value = (int)Math.Floor(Talent.PersentExpToNextLevel * 100);
            // An empty (0) or full (100) bar is hidden, while the level indicator stays visible.
            _upgradeBar.Visible = _upgradeBar.Visible && _upgradeBar.Value > 0 && _upgradeBar.Value < 100;
            
            _upgradeLevelIndicator.SetUpgradeLevel(Talent.UpgradeLevel);
        }


        protected override void OnMouseOver(MouseEvent args)
        {
            base.OnMouseOver(args);
            ShowOvertip(true);
        }

        protected override void OnMouseOut(MouseEvent args)
        {
            base.OnMouseOut(args);
            ShowOvertip(false);
        }
    }
}

/*
 * Pages through the rewards unlocked at a level-up, one at a time, with left and right buttons.
 * SetReward collects the reward's heroes and then its building plans into LevelUpReward entries
 * and shows the first one. When the lord's level equals RequiredLevelForTalentUpgrade, an extra
 * page after the last entry (position == count) shows a talent-upgrade panel instead of the reward
 * item. Position changes always go through ShowCurrentReward, which refreshes visibility and
 * buttons before filling the item.
 */
using System;
using System.Collections.Generic;
using Flash;
using Flash.Controls;
using ViewModel.Entities;
using ViewModel.Entities.BuildingPlans;
using ViewModel.Entities.Quests;
using ViewModel.Models;
using UILocalization;

namespace FlashView.Controls.LevelUp
{
    internal class LevelUpHeroReward: Control
    {
        private readonly LordViewModel _lordViewModel;

        /// <summary>
        /// Display data for one reward: title, image, cost and tooltip, taken from either a hero or
        /// a building plan.
        /// </summary>
        public class LevelUpReward
        {
            public LevelUpReward(Hero hero)
            {
                Title = TextResources.LevelUpWindowHeroAvailable;
                Image = hero.Avatar;
                Cost = hero.HeroCost;
                Tooltip = hero.Name;
            }

            public LevelUpReward(BuildingPlan building)
            {
                Title = TextResources.LevelUpWindowBuildingAvailable;
                Cost = building.ResourcePrice;
                Image = building.Image;
                Tooltip = building.Name;
            }

            public string Image { get; private set; }
            public ResourcePack Cost { get; private set; }
            public string Title { get; private set; }
            public string Tooltip { get; private set; }
        }

        [Bind("heroItem")]
        private readonly LevelUpItem _heroItem;

        [Bind("newHero")]
        private readonly TextField _txtHeroAvailable = new TextField();

        [Bind("left")]
        private readonly Button _btnLeft = new Button();

        [Bind("right")]
        private readonly Button _btnRight = new Button();

        [Bind("talentUpgradeTitle")]
        private readonly TextField _txtUpgradeButtonTitle = new TextField();

        [Bind("talentUpgradeText")]
        private readonly TextField _txtUpgradeButtonText = new TextField();

        [Bind("talentUpgrade")]
        private readonly Control _talentUpgrade = new Control();

        public LevelUpHeroReward(LordViewModel lordViewModel)
        {
            _lordViewModel = lordViewModel;
            _heroItem = new LevelUpItem(lordViewModel);
        }

        protected override void Init()
        {
            base.Init();
            _txtHeroAvailable.Align = TextAlignment.TopCenter;
            _txtUpgradeButtonText.Text = TextResources.LevelUpWindowUpgradeTalentTitle;
            _txtUpgradeButtonTitle.Text = TextResources.LevelUpWindowYouHaveNewOpportunity;

            _btnLeft.Click += OnLeftClick;
            _btnRight.Click += OnRightClick;
        }

        private void OnLeftClick(object sender, MouseEvent e)
        {
            // With no entries the position stays 0 and nothing is redrawn.
            if (_curReward.Count == 0)
            {
                _position = 0;
                return;
            }
            _position--;
            if (_position < 0)
            {
                _position = 0;
            }
            ShowCurrentReward();
        }

        private void OnRightClick(object sender, MouseEvent e)
        {
            if(_curReward.Count == 0)
            {
                _position = 0;
                return;
            }
            _position++;
            if (_position > _curReward.Count - 1)
            {
                // Past the end, the talent page at index Count is reachable only at the
                // talent-upgrade level. For example, with 2 rewards at that level the positions
                // are 0, 1 and 2.
                _position = _lordViewModel.Level == _lordViewModel.LordConfig.RequiredLevelForTalentUpgrade ? _curReward.Count : _curReward.Count - 1;
            }
            ShowCurrentReward();
        }

        private readonly List<LevelUpReward> _curReward = new List<LevelUpReward>();
        private int _position;

        public void SetReward(Reward reward)
        {
            _curReward.Clear();
            _position = 0;
            UpdateButtonsState();

            // Shown when the reward has heroes or buildings, or at the talent-upgrade level even
            // with no reward. In that second case the list stays empty and position 0 equals the
            // count, so the talent panel appears.
            var hasReward = (reward != null && (reward.Heroes.Count > 0 || reward.Buildings.Count > 0)) || _lordViewModel.Level == _lordViewModel.LordConfig.RequiredLevelForTalentUpgrade;
            Visible = hasReward;
            if (!hasReward)
            {
                return;
            }

            if (reward != null)
            {
                foreach (Hero hero in reward.Heroes)
                {
                    // Null entries are skipped, so the page count can be lower than the reward's
                    // counts.
                    if (hero != null)
                    {
                        _curReward.Add(new LevelUpReward(hero));
                    }
                }

                foreach (BuildingPlan newBuilding in reward.Buildings)
                {
                    if (newBuilding != null)
                    {
                        _curReward.Add(new LevelUpReward(newBuilding));
                    }
                }
            }

            ShowCurrentReward();
        }

        private void UpdateButtonsState()
        {
            bool showBtns = _lordViewModel.Level == _lordViewModel.LordConfig.RequiredLevelForTalentUpgrade;
            // The arrows appear with two or more entries, or with one entry plus the talent page.
            _btnRight.Visible = _btnLeft.Visible = _curReward.Count > 1 || (showBtns && _curReward.Count == 1);
            _btnLeft.Enabled = _curReward.Count > 0 && _position > 0;
            // At the talent level the right arrow stays enabled on the last entry so the talent
            // page can be reached.
            _btnRight.Enabled = _curReward.Count > 0 && _position >= 0 && (showBtns ? _position < _curReward.Count : _position < _curReward.Count - 1);
        }

        private void ShowCurrentReward()
        {
            // Visibility and buttons are updated before the range check, because the talent page
            // (position == count) returns early without touching the item.
            SetControlsVision();
            UpdateButtonsState();
            if (_curReward.Count == 0)
            {
                return;
            }
            if (_position < 0 || _position >= _curReward.Count)
            {
                return;
            }
            var curReward = _curReward[_position];
            _heroItem.SetReward(curReward);
            _txtHeroAvailable.Text = curReward.Title;
        }

        private void SetControlsVision()
        {
            // True only on the extra page past the last entry at the talent-upgrade level.
            var showTalentButton = _position == _curReward.Count && _lordViewModel.Level == _lordViewModel.LordConfig.RequiredLevelForTalentUpgrade;
            _heroItem.Visible = !showTalentButton;
            _txtHeroAvailable.Visible = !showTalentButton;
            _txtUpgradeButtonTitle.Visible = showTalentButton;
            _txtUpgradeButtonText.Visible = showTalentButton;
            _talentUpgrade.Visible = showTalentButton;
        }
    }
}

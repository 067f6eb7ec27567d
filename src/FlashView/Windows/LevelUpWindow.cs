/*
 * Shows level-up results one at a time from a queue kept in fields: a lord level reward, heroes
 * that levelled up, a level honor reward and a weekly honor reward. Public setters and lord view
 * model events fill the queue and call UpdateVisual, which shows the highest-priority entry (lord
 * reward, then current hero, then level honor, then weekly honor) or closes when all are empty.
 * Close first tries TryToOpenNextState to advance instead of closing, and the right button clears
 * the queue so closing really closes. The left button runs _btnAction, which each display mode
 * sets.
 */
using System;
using System.Collections.Generic;
using Flash;
using Flash.Controls;
using FlashView;
using FlashView.Controls;
using FlashView.Controls.LevelUp;
using FlashView.Controls.NewHeroManageControls;
using FlashView.Events;
using ViewModel;
using ViewModel.Entities;
using ViewModel.Entities.Quests;
using ViewModel.Models;

namespace FlashView.Windows
{
    internal class LevelUpWindow : GameScreenWindow
    {
        [Bind("title")]
        private readonly TextField _txtTitle = new TextField();

        [Bind("desc")]
        private readonly TextField _txtDescription = new TextField();

        [Bind("reward_txt")]
        private readonly TextField _txtRewardTitle = new TextField();

        [Bind("avatar_mc")]
        private readonly LevelUpLord _lordControl;

        [Bind("getLordReward_btn")]
        private readonly TextButton _btnGetLordReward = new TextButton();

        [Bind("lvlUpGerb_mc")]
        private readonly BlazonControl _blazonControl = new BlazonControl();
        
        [Bind("back")]
        private readonly Control _back = new Control();

        [Bind("heroContainer")]
        private readonly LevelUpHeroReward _levelUpHero;

        [Bind("lvlUpItem_mc")]
        private readonly LevelUpRewardsContainer _rewards;

        [Bind("hero_btn")]
        private readonly TextButton _btnLeft = new TextButton();

        [Bind("getReward_btn")]
        private readonly TextButton _btnRight = new TextButton();

        [Bind("right")]
        private readonly Button _btnScrollRight = new Button();

        [Bind("left")]
        private readonly Button _btnScrollLeft = new Button();

        [Bind("heroItem")]
        private readonly LevelUpHeroControl _heroControl = new LevelUpHeroControl();

        /// <summary>
        /// Heroes waiting to be shown, without duplicates; _position indexes into it and the scroll
        /// handlers keep it within 0..Count-1.
        /// </summary>
        private readonly List<Hero> _heroes = new List<Hero>();

        /// <summary>
        /// Width of the area to the right of the hero reward panel inside _back, used when
        /// resources share the row with that panel.
        /// </summary>
        private float _startRewardWidth;
        private readonly HeroesViewModel _heroesViewModel;
        private readonly LordViewModel _lordViewModel;
        private int _position;

        /// <summary>
        /// Reloaded from the lord view model on every level or rewards change and set to null by
        /// Clear and TryToOpenNextState; non-null means the lord reward view takes priority.
        /// </summary>
        private LordLevelRewardsInfo _lordLevelRewards;

        /// <summary>
        /// Left button handler for the current view: ShowCurrentHero in hero view, ShowLibrary in
        /// honor view; the lord reward view hides the left button and leaves this unchanged.
        /// </summary>
        private Action _btnAction;
        private Reward _weeklyHonorReward;
        private Reward _levelHonorReward;
        private float _honorPoints;

        /// <summary>
        /// LordLevelChange and the rewards info Changed event both route to OnLevelChanged, which
        /// reloads the rewards info and redraws; IdentityUpdated keeps the blazon matching the
        /// lord's fraction.
        /// </summary>
        public LevelUpWindow(LordViewModel lordViewModel, HeroesViewModel heroesViewModel)
        {
            _lordViewModel = lordViewModel;
            _heroesViewModel = heroesViewModel;
            _rewards = new LevelUpRewardsContainer(lordViewModel);
            _levelUpHero = new LevelUpHeroReward(lordViewModel);
            _lordControl = new LevelUpLord(_lordViewModel);

            _lordViewModel.IdentityUpdated += () =>
                    {
                        _blazonControl.SetFraction(_lordViewModel.Fraction);
                    };
            _lordViewModel.LordLevelChange += OnLevelChanged;
            _lordViewModel.LordLevelRewardsInfo.Changed += reward => OnLevelChanged();
        }

        public float YOffSet { private get; set; }

        protected override void Init()
        {
            base.Init();
            _rewards.SetVisibleWidth(_back.Width);
            // Computed once from where _back and _levelUpHero sit after base.Init. Example:
            // _back.X 0, _back.Width 600, _levelUpHero.X 20 and Width 200 give 600 - 220 = 380.
            _startRewardWidth = _back.X + _back.Width - (_levelUpHero.X + _levelUpHero.Width);
            _btnGetLordReward.Text = UILocalization.TextResources.LevelUpWindowGetReward;
            _txtRewardTitle.Align = TextAlignment.TopCenter;
            _txtTitle.Align = TextAlignment.TopCenter;

            _btnScrollLeft.Click += OnScrollLeft;
            _btnScrollRight.Click += OnScrollRight;
            _btnGetLordReward.Click += OnGetLordRewardsClick;

            // Clear runs before Close so TryToOpenNextState finds nothing queued and the window
            // really closes.
            _btnRight.Click += (s, o) =>
                {
                    Clear();
                    Close();
                };

            _btnLeft.Click += (s, o) =>
                {
                    if (_btnAction != null)
                        {
                        _btnAction();
                        }
                };
            
        }

        /// <summary>
        /// Makes the hero at _position active and opens hero management on the statistics tab, then
        /// drops that hero from the queue and redraws the rest from position 0.
        /// </summary>
        private void ShowCurrentHero()
        {
            if (_heroes.Count == 0)
            {
                return;
            }
            // The hero is read before Close(), because Close may advance state
            // (TryToOpenNextState) and clear the heroes when honor rewards are pending.
            Hero hero = _heroes[_position];
            Close();
            _heroesViewModel.ActiveHero = hero;
            // With exactly one hero in the list the open event carries no window type; otherwise
            // it also carries this window's type.
            if (_heroes.Count==1)
            DispatchEvent(new WindowEvent<NewHeroManageWindow>(WindowActionType.Open, w => w.SwitchToStatistic()));
            else
                DispatchEvent(new WindowEvent<NewHeroManageWindow>(WindowActionType.Open, GetType(), w => w.SwitchToStatistic()));
            _heroes.Remove(hero);
            _position = 0;
            if (_heroes.Count != 0)
            {
             UpdateVisual();
            }
        }

        private void ShowLibrary()
        {
            DispatchEvent(new WindowEvent<NewHeroManageWindow>(WindowActionType.Open, w => w.SwitchToTalents()));
        }

        /// <summary>
        /// Scrolling clamps instead of wrapping: with 3 heroes at position 2, scrolling right
        /// yields 3, which is clamped back to 2.
        /// </summary>
        private void OnScrollLeft(object sender, MouseEvent e)
        {
            if (_heroes.Count == 0)
            {
                return;
            }
            _position--;
            if (_position < 0)
            {
                _position = 0;
            }
            UpdateVisual();
        }

        private void OnScrollRight(object sender, MouseEvent e)
        {
            if (_heroes.Count == 0)
                {
                return;
                }

            _position++;
            if (_position > _heroes.Count - 1)
            {
                _position = _heroes.Count - 1;
            }
            UpdateVisual();
        }

        private void OnLevelChanged()
        {
            _lordLevelRewards = _lordViewModel.LordLevelRewardsInfo;
            UpdateVisual();
        }

        /// <summary>
        /// Duplicates are ignored; every call resets the view to the first hero.
        /// </summary>
        public void PrepareHero(Hero hero)
        {
            if (!_heroes.Contains(hero))
                {
                    _heroes.Add(hero);
                }

            _position = 0;
            UpdateVisual();
        }

        public void SetWeeklyHonorReward(Reward reward)
        {
            _weeklyHonorReward = reward;
            UpdateVisual();
        }

        public void SetHonorLevelReward(Reward honorReward, float honorPoints)
        {
            _levelHonorReward = honorReward;
            _honorPoints = honorPoints;
            UpdateVisual();
        }

        private void UpdateVisual()
        {
            // With nothing queued the window closes; TryToOpenNextState also finds nothing, so
            // this reaches base.Close.
            if (_lordLevelRewards == null && _heroes.Count == 0 && _weeklyHonorReward == null && _levelHonorReward == null)
                {
                    Close();
                    return;
                }

            ResetElementsVisible();
            UpdateScrollButtonState();

            if (_lordLevelRewards != null)
                {
                    ShowLordReward();
                }
            else if (_heroes.Count != 0 && _position >= 0 && _position <= _heroes.Count - 1)
                {
                    ShowHero(_heroes[_position]);
                }
            else if(_levelHonorReward != null)
                {
                string formatedtitle = string.Format(UILocalization.TextResources.LevelUpWindow_LevelHonorRewardDescription,_honorPoints);
                    ShowHonorReward(_levelHonorReward, formatedtitle);
                }
            else if(_weeklyHonorReward != null)
                {
                    ShowHonorReward(_weeklyHonorReward, UILocalization.TextResources.LevelUpWindow_WeeklyHonorRewardDescription);
                }
            
        }

        private void ResetElementsVisible()
        {
            _btnGetLordReward.Visible = false;
            _btnRight.Visible = false;
            _btnLeft.Visible = false;
            _heroControl.Visible = false;
            _lordControl.Visible = false;
            _levelUpHero.Visible = false;
        }

        private void UpdateScrollButtonState()
        {
            // Scroll arrows appear only in hero view with more than one hero; the left one is
            // disabled at the first hero and the right one at the last.
            bool scrollVisible = _lordLevelRewards == null && _heroes.Count > 1;
            _btnScrollRight.Visible = _btnScrollLeft.Visible = scrollVisible;
            _btnScrollLeft.Enabled = (_position != 0);
            _btnScrollRight.Enabled = (_position != _heroes.Count - 1);
        }

        private void ShowLordReward()
        {
            _txtRewardTitle.Text = UILocalization.TextResources.LevelUpWindowRewardTitle;
            _lordControl.Visible = _btnGetLordReward.Visible = true;
            _txtDescription.Text = string.Format(UILocalization.TextResources.LevelUpWindowLevelUpText, _lordViewModel.Level);
            _levelUpHero.SetReward(_lordLevelRewards.Reward);
            _rewards.SetRewards(_lordLevelRewards.Reward);
            Reward reward = _lordLevelRewards != null ? _lordLevelRewards.Reward : null;
            // Resources get the full width unless the reward includes buildings or heroes, or the
            // lord is at RequiredLevelForTalentUpgrade; then they share the row with the hero
            // reward panel.
            bool isFullWidthForResources = !(reward != null && (reward.Buildings.Count > 0 || reward.Heroes.Count > 0) || _lordViewModel.Level == _lordViewModel.LordConfig.RequiredLevelForTalentUpgrade);
            ArrangeRewardControls(isFullWidthForResources);
        }

        private void ShowHonorReward(Reward reward, string description)
        {
            _btnAction = ShowLibrary;
            _lordControl.Visible = true;
            _txtTitle.Text = UILocalization.TextResources.LevelUpWindow_HonorTitle;
            _txtRewardTitle.Text = UILocalization.TextResources.LevelUpWindow_HonorRewardTitle;
            _txtDescription.Text = description;
            _btnLeft.Text = UILocalization.TextResources.LevelUpWindow_HonorLeftButtonText;
            _btnRight.Text = UILocalization.TextResources.LevelUpWindow_HonorRightButtonText;
            _btnLeft.Visible = _btnRight.Visible = true;
            _rewards.SetRewards(reward);
            ArrangeRewardControls(true);
        }

        private void ShowHero(Hero hero)
        {
            _btnAction = ShowCurrentHero;
            _txtRewardTitle.Text = UILocalization.TextResources.LevelUpWindowRewardTitle;
            _btnLeft.Text = UILocalization.TextResources.LevelUpHeroWindowShowReward;
            _btnRight.Text = UILocalization.TextResources.LevelUpWindowGetReward;
            _heroControl.Visible = true;
            _btnLeft.Visible = _btnRight.Visible = true;
            _heroControl.SetHero(hero);
            _txtDescription.Text = string.Format(UILocalization.TextResources.LevelUpHeroDescription, hero.Name, hero.Level);
            _rewards.SetRewards(hero.LevelReward);
            ArrangeRewardControls(true);
        }

        /// <summary>
        /// Centers the reward title in the chosen area, then centers the rewards under the title.
        /// Example with the 380-wide area starting at 220 and a 100-wide title: title X = 220 +
        /// (380 - 100) / 2 = 360.
        /// </summary>
        private void ArrangeRewardControls(bool isFullWidthForResources)
        {
            _rewards.SetVisibleWidth(isFullWidthForResources ? _back.Width : _startRewardWidth);
            _txtRewardTitle.X = (isFullWidthForResources ? _back.X : _levelUpHero.X + _levelUpHero.Width) + ((isFullWidthForResources ? _back.Width : _startRewardWidth) - _txtRewardTitle.Width)/2f;
            _rewards.X = _txtRewardTitle.X + (_txtRewardTitle.Width - _rewards.GetWidth())/2f;
        }

        /// <summary>
        /// Close may move on to queued heroes or weekly honor instead of closing.
        /// </summary>
        private void OnGetLordRewardsClick(object sender, MouseEvent e)
        {
            DispatchEvent(new GetLevelUpRewardsEvent());
            Close();
        }

        /// <summary>
        /// Drops every queued entry without redrawing, so callers follow it with Close.
        /// </summary>
        public void Clear()
        {
            _btnAction = null;
            _heroes.Clear();
            _lordLevelRewards = null;
            _weeklyHonorReward = null;
            _levelHonorReward = null;
            _honorPoints = 0;
            _position = 0;
        }

        /// <summary>
        /// Closing moves to the next queued state instead of closing: lord reward to heroes, heroes
        /// to weekly honor, lord reward to weekly honor. It returns false when
        /// nothing is left to advance, and then the window really closes.
        /// </summary>
        private bool TryToOpenNextState()
        {
            // Example: with a lord reward and two heroes queued, the first Close drops the reward
            // and shows the first hero; the next Close finds heroes but no weekly honor and
            // returns false.
            if (_lordLevelRewards != null && _heroes.Count != 0)
            {
                _lordLevelRewards = null;
                UpdateVisual();
                return true;
            }
            if (_heroes.Count != 0 && _weeklyHonorReward != null)
            {
                _heroes.Clear();
                UpdateVisual();
                return true;
            }
            if (_weeklyHonorReward != null && _lordLevelRewards != null)
            {
                _lordLevelRewards = null;
                UpdateVisual();
                return true;
            }
            return false;
        }

        public override void Close()
        {
            if(TryToOpenNextState())
            return;

            base.Close();
        }

        /// <summary>
        /// Centers horizontally and centers vertically in the height left after YOffSet.
        /// </summary>
        protected override void OnLayout(int width, int height)
        {
            base.OnLayout(width, height);
            X = (width - Width) / 2f;
            Y = (height - YOffSet - Height) / 2f;
        }
    }
}

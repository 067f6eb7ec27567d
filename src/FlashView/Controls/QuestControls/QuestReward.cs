/*
 * Shows a single quest reward in one slot: a hero, an unknown hero, a building plan, a talent,
 * hero experience, fame, premium days or development points. Every Show method first calls
 * HideAll, so only the parts of the last reward shown stay visible. HideAll puts the background on
 * frame 2, and the hero-related rewards switch it to frame 1. Each method also stores a tooltip
 * action that builds its text from the values captured at that call. QuestExtesionMethods adds a
 * count of fully completed objectives to Quest.
 */
using System.Linq;
using Flash;
using Flash.Controls;
using FlashView.Controls.LevelUp;
using FlashView.Events;
using FlashView.ViewEntities;
using UILocalization;
using ViewModel.Entities;
using ViewModel.Entities.BuildingPlans;
using ViewModel.Entities.Quests;

namespace FlashView.Controls.QuestControls
{
    internal class QuestReward : RewardControl
    {
        #region Инициализация объектов анимаций

        [Bind("icon")]
        private readonly ImageBox _talentIco = new ImageBox();

        [Bind("bld")]
        private readonly ImageBox _buildingIco = new ImageBox();

        [Bind("hero")]
        private readonly ImageBox _heroIco = new ImageBox();

        [Bind("premiumIcon_mc")]
        [FramesCountConstraint(2)]
        private readonly MovieClip _premiumIcon = new MovieClip();

        [Bind("exp")]
        private readonly MovieClip _heroExpIco = new MovieClip();

        [Bind("level")]
        private readonly QuestRewardLevelControl _level = new QuestRewardLevelControl();

        [Bind("cross")]
        private readonly MovieClip _devPointPlus = new MovieClip();
        #endregion

        protected override void HideAll()
        {
            base.HideAll();
            _talentIco.Visible = false;
            _heroExpIco.Visible = false;
            _buildingIco.Visible = false;
            _heroIco.Visible = false;
            _premiumIcon.Visible = false;
            _devPointPlus.Visible = false;
            _level.Visible = false;
            // Frame 2 is the default background. ShowHero, ShowUnknownHero and ShowExpToHero
            // switch to frame 1.
            Back.GotoAndStop(2);
        }

        public void ShowHero(Hero hero)
        {
            HideAll();
            Back.GotoAndStop(1);
            _heroIco.Visible = true;
            _heroIco.Image = hero.Avatar;
            SetDispatchFillTooltipAction(() => this.DispatchEvent(new SystemTooltipFillEvent(hero.Name)));
        }

        public void ShowUnknownHero(string unknownHeroIcon)
        {
            HideAll();
            Back.GotoAndStop(1);
            _heroIco.Visible = true;
            _heroIco.Image = unknownHeroIcon;
            SetDispatchFillTooltipAction(() => this.DispatchEvent(new SystemTooltipFillEvent(TextResources.TooltipUnknownHero)));
        }

        public void ShowBuildingPlan(BuildingPlan plan)
        {
            HideAll();
            // A level label appears only for plans above level 0 and shows the next level. A plan
            // at level 2 displays 3.
            if (plan.Level > 0)
            {
                _level.Visible = true;
                _level.SetLevel(plan.Level + 1);
            }
            _buildingIco.Visible = true;
            _buildingIco.Image = plan.Image;
            SetDispatchFillTooltipAction(() => this.DispatchEvent(new SystemTooltipFillEvent(plan.Name)));
        }

        public void ShowTalent(Talent talent)
        {
            HideAll();
            _talentIco.Visible = true;
            _talentIco.Image = talent.Image;
            SetDispatchFillTooltipAction(() => this.DispatchEvent(new DynamicTooltipFillEvent(talent, talent.Tooltip, false)));
        }

        public void ShowExpToHero(ExpToHero exp)
        {
            HideAll();
            Back.GotoAndStop(1);
            // Experience for a hero shows the hero's avatar, the experience badge and the amount
            // together.
            _heroExpIco.Visible = _heroIco.Visible = TxtResourceCount.Visible = true;
            _heroIco.Image = exp.Hero.Avatar;
            TxtResourceCount.Text = exp.Expirience.ToString();
            SetDispatchFillTooltipAction(
                () =>
                    this.DispatchEvent(new SystemTooltipFillEvent(string.Format(TextResources.TooltipExpForHeroReward, exp.Hero.Name,
                        exp.Expirience))));
        }

        /// <summary>
        /// Fame uses the shared resource icon and count text from the base control.
        /// </summary>
        public void ShowFame(int fame)
        {
            HideAll();
            TxtResourceCount.Visible = ResourseIcon.Visible = true;
            TxtResourceCount.Text = fame.ToString();
            ResourseIcon.SwitchToResource(ResourceIconType.Fame);
            SetDispatchFillTooltipAction(() => this.DispatchEvent(new SystemTooltipFillEvent(TextResources.TooltipExpForLordReward)));
        }

        public void ShowPremium(int daysPremium, FractionType fractionType)
        {
            HideAll();
            TxtResourceCount.Visible = _premiumIcon.Visible = true;
            TxtResourceCount.Text = daysPremium.ToString();
            TxtResourceCount.Text = Utils.TimeFormat.ToDaysShort(daysPremium);
            // Eternals use frame 1 of the two-frame premium icon. Every other fraction uses frame
            // 2.
            _premiumIcon.GotoAndStop(fractionType == FractionType.Eternals ? 1 : 2);
            SetDispatchFillTooltipAction(() => this.DispatchEvent(new SystemTooltipFillEvent(string.Format(TextResources.PremiumDaysAwardTooltip, daysPremium))));
        }

        public void ShowDevPoints(int devPoints)
        {
            HideAll();
            TxtResourceCount.Visible = _devPointPlus.Visible = true;
            TxtResourceCount.Text = devPoints.ToString();
            SetDispatchFillTooltipAction(() => this.DispatchEvent(new SystemTooltipFillEvent(TextResources.TooltipHeroDevPointAdded)));
        }
    }
}


namespace FlashView.Controls.QuestControls
{
    static class QuestExtesionMethods

    {
        /// <summary>
        /// Counts objectives whose completed count exactly equals the required count. Objectives at
        /// 3/3, 1/2 and 0/0 give 2. A count above the requirement is not counted.
        /// </summary>
        public static int GetCompleteObjectiveCount(this Quest value)
        {
            return value.Objectives.Count(o => o.CompletedObjectiveCout == o.RequiredObjectiveCout);
        }
    }
}

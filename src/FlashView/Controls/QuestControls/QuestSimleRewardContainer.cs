/*
 * Reward container for quests that places heroes, building plans and one unknown-hero slot, then
 * lets the level-up base class place the remaining reward kinds.
 */
using System;
using Flash;
using FlashView.Controls.LevelUp;
using FlashView.Utils;
using UILocalization;
using ViewModel.Entities.BuildingPlans;
using ViewModel.Entities.Quests;
using ViewModel.Models;

namespace FlashView.Controls.QuestControls
{
    internal class QuestSimleRewardContainer : LevelUpRewardsContainer
    {
        public QuestSimleRewardContainer(LordViewModel lordViewModel)
            : base(lordViewModel)
        {
        }

        protected override void FillRewards(Reward reward)
        {
            SetReward(reward.Heroes, (item, h) => item.ShowHero(h));
            SetReward<BuildingPlan>(reward.Buildings, (item, plan) => item.ShowBuildingPlan(plan));

            // One unknown-hero slot stands for all random heroes, whether there is one or several.
            if (reward.RandomHeroes.Count > 0)
                AddRewardControl<Reward>(q => q.ShowUnknownHero(reward.UnknownHeroIcon));

            // Called after the quest-specific entries, so they are filled before the base class
            // adds its rewards.
            base.FillRewards(reward);
        }

        private void AddRewardControl<T>(Action<QuestReward> fillRewardAction)
        {
            // Takes a slot from the base container and makes it visible before the fill action
            // sets its contents.
            var item = GetRewardItem();
            item.Visible = true;
            fillRewardAction.Invoke(item);
        }
    }
}

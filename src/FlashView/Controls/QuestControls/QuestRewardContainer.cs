/*
 * Quest reward container that adds a localized rewards caption and passes it to the base layout,
 * so the caption is arranged together with the reward items.
 */
using Flash;
using FlashView.Controls.LevelUp;
using UILocalization;
using ViewModel.Entities.Quests;
using ViewModel.Models;

namespace FlashView.Controls.QuestControls
{
    internal class QuestRewardContainer : QuestSimleRewardContainer
    {
        [Bind("reward_txt")] private readonly TextField _txtReward = new TextField();

        public QuestRewardContainer(LordViewModel lordViewModel)
            : base(lordViewModel)
        {
        }

        protected override void Init()
        {
            base.Init();
            _txtReward.Text = TextResources.QuestObjectivesWindowRewards;
        }

        protected override void ArrangeRewards()
        {
            // The caption text is set in Init and laid out here together with the rewards.
            ArrangeRewardsInternal(_txtReward);
        }
    }
}

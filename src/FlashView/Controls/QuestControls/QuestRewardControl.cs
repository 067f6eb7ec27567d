/*
 * Window shown when a quest's reward is ready, with the quest giver's portrait, the quest title, a
 * reward strip and collect and close buttons. The reward container is created in the constructor
 * with the lord view model. Init limits its visible width to the background width. ShowReward
 * plays a sound, fills the reward container and centers it horizontally on the background. Collect
 * and close raise CollectReward and CancelReward for the caller to handle.
 */
using System;
using Flash;
using Flash.Controls;
using Unity.Components;
using SoundsManager = Unity.Components.SoundsManager;
using ViewModel.Entities.Quests;
using ViewModel.Models;

namespace FlashView.Controls.QuestControls
{
    internal class QuestRewardControl : Control
    {
        [Bind("rewardContainer")] private readonly QuestSimleRewardContainer _rewardContainer;

        [Bind("textBig")] private readonly TextField _header = new TextField();

        [Bind("textSmall")] private readonly TextField _questTitle = new TextField();

        [Bind("heroFrame_mc")] private readonly SimpleFrameImageBox _questGiverPortrait = new SimpleFrameImageBox();

        [Bind("reward_btn")] private readonly TextButton _collectBtn = new TextButton();

        [Bind("back")] private readonly Control _back = new Control();

        [Bind("close_btn")] private readonly Button _closeBtn = new Button();

        public event Action CollectReward;

        public event Action CancelReward;

        public QuestRewardControl(LordViewModel lordViewModel)
        {
            _rewardContainer = new QuestSimleRewardContainer(lordViewModel);
        }

        protected override void Init()
        {
            base.Init();
            // The reward strip may use no more than the background's width.
            _rewardContainer.SetVisibleWidth(_back.Width);
            _collectBtn.Text = UILocalization.TextResources.QuestRewardCollectButtonText;
            _header.Text = UILocalization.TextResources.QuestRewardTitle;
            _collectBtn.Click += (s, e) => ViewModel.Utils.EventHelper.Invoke(CollectReward);
            _closeBtn.Click += (s, e) => ViewModel.Utils.EventHelper.Invoke(CancelReward);
        }

        public void ShowReward(Quest quest)
        {
            SoundsManager.Sound.PlayUI("QuestRewardAchieved");
            _questTitle.Text = quest.Title;
            _questGiverPortrait.Image = quest.NPC.Icon;
            _rewardContainer.SetRewards(quest.Reward);
            // Centered after SetRewards, because the width depends on the rewards just added.
            // Background X 10 and width 400 with a container width of 200 give X = 10 + 100 = 110.
            _rewardContainer.X = _back.X + (_back.Width - _rewardContainer.GetWidth())/2;
        }
    }
}

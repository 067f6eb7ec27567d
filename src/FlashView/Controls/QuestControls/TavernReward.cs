/*
 * Variant of the quest reward slot used for tavern rewards. It adds a "not available" overlay and
 * a premium highlight. ShowTalent, ShowResource and ShowHeroesExperience first draw the reward,
 * then set the overlay, the highlight and the count text. Each then replaces the tooltip action
 * with one that appends premium and availability notes. GetResourceBonusText picks the count
 * format for the next-level and premium cases.
 */
using System.Collections.Generic;
using System.Linq;
using Flash;
using Flash.Controls;
using FlashView.Events;
using FlashView.Utils;
using FlashView.ViewEntities;
using UILocalization;
using ViewModel.Entities;
using ViewModel.Entities.Quests;

namespace FlashView.Controls.QuestControls
{
    internal class TavernReward : QuestReward
    {
        [Bind("noReward")]
        private readonly Control _noReward = new Control();

        [Bind("paLight_mc")]
        private readonly Control _premiumAccHighlight = new Control();

        protected override void HideAll()
        {
            base.HideAll();
            _noReward.Visible = false;
            _premiumAccHighlight.Visible = false;
        }

        protected string GetProduceResourceIconTooltip(string baseText, List<ExpToHero> expToHero, float expCount, int rewardPremiumAdd, bool isAwailiableReward)
        {
            var result = string.Empty;
            // The base text gets the experience without the premium part. expCount 120 with a
            // premium addition of 20 shows 100. The premium line then reports the 20.
            result += string.Format(baseText, expCount - rewardPremiumAdd);
            var premiumAddition = rewardPremiumAdd > 0
                ? string.Format(TextResources.TooltipTavernRewardPremiumExperienceAddition, rewardPremiumAdd, rewardPremiumAdd)
                : string.Empty;
            result += premiumAddition;
            result += TextResources.TooltipTavernExperienceHeroAdditionalText;
            // After a header line, one line per hero with that hero's experience is appended, then
            // the unavailability note when the reward cannot be taken.
            return expToHero.Aggregate(result,
                (current, expHero) =>
                    current +
                    string.Format(TextResources.TooltipTavernExperiencePerHero, expHero.Hero.Name, expHero.Expirience)) + GetTooltipAddition(isAwailiableReward);
        }

        public void ShowTalent(Talent talent, bool isAwailiableReward)
        {
            ShowTalent(talent);
            _noReward.Visible = !isAwailiableReward;
            // Replaces the tooltip action set by the base ShowTalent so the availability note is
            // appended.
            SetDispatchFillTooltipAction(() => this.DispatchEvent(new DynamicTooltipFillEvent(talent, talent.Tooltip, false, GetTooltipAddition(isAwailiableReward))));
        }

        public void ShowResource(ResourceIconType resourceType, int resourceCount, bool isAwailiableReward, int premiumResourceCount, bool isNextLevel)
        {
            ShowResource(resourceType, resourceCount);
            _noReward.Visible = !isAwailiableReward;
            _premiumAccHighlight.Visible = premiumResourceCount > 0;
            // Overwrites the count text set by the base ShowResource with the next-level or
            // premium format.
            TxtResourceCount.SetFormatedText(GetResourceBonusText(resourceCount, premiumResourceCount > 0, isNextLevel));
            var premiumAddition = premiumResourceCount > 0
                ? string.Format(TextResources.TooltipTavernRewardPremiumResourceAddition, resourceCount - premiumResourceCount, premiumResourceCount)
                : string.Empty;
            SetDispatchFillTooltipAction(() => this.DispatchEvent(new SystemTooltipFillEvent(ResourcePackUtils.GetName(resourceType) + premiumAddition + GetTooltipAddition(isAwailiableReward))));
        }

        protected string GetTooltipAddition(bool isAwailiableReward)
        {
            return isAwailiableReward ? string.Empty : TextResources.TooltipTavernRewardNotAwailable;
        }

        public void ShowHeroesExperience(string baseTooltipText, List<ExpToHero> expToHeroes, float baseExpCount, int rewardPremiumAdd, bool isAwailiableReward, bool isNextLevel)
        {
            HideAll();
            // Hero entries take priority. Entries of 30 and 45 give 75, and baseExpCount is used
            // only when the list is empty. The display below casts to int, so fractions are
            // dropped.
            var expCount = expToHeroes.Count == 0 ? baseExpCount : expToHeroes.Sum(expToHero => expToHero.Expirience);
            TxtResourceCount.Visible = ResourseIcon.Visible = true;
            _noReward.Visible = !isAwailiableReward;
            _premiumAccHighlight.Visible = rewardPremiumAdd != 0;
            TxtResourceCount.SetFormatedText(GetResourceBonusText((int)expCount, rewardPremiumAdd != 0, isNextLevel));
            ResourseIcon.SwitchToResource(ResourceIconType.HeroBigExpirience);
            // The tooltip gets baseExpCount, not the summed expCount shown on the label.
            SetDispatchFillTooltipAction(() => this.DispatchEvent(new SystemTooltipFillEvent(GetProduceResourceIconTooltip(baseTooltipText, expToHeroes, baseExpCount, rewardPremiumAdd, isAwailiableReward))));
        }

        private string GetResourceBonusText(int resourceCount, bool isPremium, bool isNextLevel)
        {
            // The next-level format wins over the premium format when both apply.
            if (isNextLevel)
            {
                return string.Format(TextResources.TavernCycleNextLevelProductText, resourceCount);
            }
            return isPremium
                ? string.Format(TextResources.TavernPremiumRewardText, resourceCount)
                : resourceCount.ToString();
        }
    }
}

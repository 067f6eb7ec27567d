using System;
using System.Collections.Generic;
using System.Linq;
using Flash;
using Flash.Controls;
using FlashView.Controls.QuestControls;
using FlashView.Utils;
using FlashView.ViewEntities;
using ViewModel.Entities;
using ViewModel.Entities.Quests;
using ViewModel.Models;

namespace FlashView.Controls.LevelUp
{
    /// <summary>
    /// A row of reward slots, copies of the bound slot template: the talents, the experience for
    /// heroes and each resource of a reward. The row is squeezed to fit the visible width.
    /// </summary>
    internal class LevelUpRewardsContainer : Control
    {
        /// <summary>
        /// Space between two slots, in pixels.
        /// </summary>
        private const float Gap = 5f;

        [Bind("rewardItem")]
        private readonly QuestReward _template = new QuestReward();

        private readonly LordViewModel _lordViewModel;
        private readonly List<QuestReward> _items = new List<QuestReward>();
        private int _usedItems;
        private float _visibleWidth;
        private float _width;

        public LevelUpRewardsContainer(LordViewModel lordViewModel)
        {
            _lordViewModel = lordViewModel;
            _visibleWidth = float.MaxValue;
        }

        protected override void Init()
        {
            base.Init();
            _template.Visible = false;
        }

        /// <summary>
        /// The width the row may take; a longer row draws its slots closer, overlapping if need be.
        /// </summary>
        public void SetVisibleWidth(float width)
        {
            _visibleWidth = width;
            ArrangeRewards();
        }

        /// <summary>
        /// The width of the arranged row.
        /// </summary>
        public float GetWidth()
        {
            return _width;
        }

        public void SetRewards(Reward reward)
        {
            foreach (QuestReward item in _items)
            {
                item.Visible = false;
            }
            _usedItems = 0;

            if (reward != null)
            {
                FillRewards(reward);
            }
            ArrangeRewards();
        }

        /// <summary>
        /// The talents first, then the experience for heroes, then each resource of the reward.
        /// </summary>
        protected virtual void FillRewards(Reward reward)
        {
            SetReward(reward.Talents, (item, talent) => item.ShowTalent(talent));
            SetReward(reward.ExpToHeroes, (item, exp) => item.ShowExpToHero(exp));
            SetReward(reward.Resources.Divide(), (item, pack) =>
            {
                ResourceIconType iconType;
                int count;
                ResourcePackUtils.GetResourceIconAndPrice(pack, _lordViewModel.Fraction, out iconType, out count);
                item.ShowResource(iconType, count);
            });
        }

        /// <summary>
        /// Takes a slot for each item and lets fillReward show the item in it.
        /// </summary>
        protected void SetReward<T>(IEnumerable<T> rewards, Action<QuestReward, T> fillReward)
        {
            foreach (T reward in rewards)
            {
                QuestReward item = GetRewardItem();
                item.Visible = true;
                fillReward(item, reward);
            }
        }

        /// <summary>
        /// The next free slot, made from the template when all are in use.
        /// </summary>
        protected QuestReward GetRewardItem()
        {
            if (_usedItems == _items.Count)
            {
                _items.Add(DisplayObject.Instantiate(_template));
            }
            return _items[_usedItems++];
        }

        protected virtual void ArrangeRewards()
        {
            ArrangeRewardsInternal(null);
        }

        /// <summary>
        /// Lays the used slots out in a row from the template's place; a caption, when given, goes
        /// first.
        /// </summary>
        protected void ArrangeRewardsInternal(DisplayObject caption)
        {
            float x = _template.X;
            float right = x;
            if (caption != null)
            {
                caption.X = x;
                right = x + caption.Width;
                x = right + Gap;
            }

            int count = _usedItems;
            float itemWidth = _template.Width;
            float step = itemWidth + Gap;
            float room = _visibleWidth - (x - _template.X) - itemWidth;
            if (count > 1 && step * (count - 1) > room)
            {
                step = Math.Max(0f, room / (count - 1));
            }

            foreach (QuestReward item in _items.Take(count))
            {
                item.X = x;
                item.Y = _template.Y;
                right = x + itemWidth;
                x += step;
            }

            _width = right - _template.X;
        }
    }
}

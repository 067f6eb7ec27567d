/*
 * Lists guild levels as bonus lines taken from a pool of clones of a hidden template line, then
 * marks each line by whether the player, only the guild, or no one has reached that level. Lines
 * are added to the pool but never released here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Flash;
using Flash.Controls;
using ViewModel.Entities.Guild;
using ViewModel.Utils;

namespace FlashView.Controls.Guild
{
    internal class GuildBonusContainer : Control
    {
        private const int DefaultBonusCount = 40;
        private const int InactiveBonusCount = 5;
        private readonly ObjectPool<GuildBonusLine> _pool;

        [Bind("rewardLine")]
        private readonly GuildBonusLine _templateLine = new GuildBonusLine();

        public GuildBonusContainer()
        {
            _pool = new ObjectPool<GuildBonusLine>(() => DisplayObject.Instantiate(_templateLine));
        }

        protected override void Init()
        {
            base.Init();
            _templateLine.Visible = false;
        }

        public void SetLevels(List<GuildLevel> guildLevels, int guildLevel, int buildingLevel)
        {
            // Shows at least 40 lines, or guildLevel + 6 if that is larger, but never more than
            // the list holds. For guildLevel 38 that is max(44, 40) = 44, and a list of 30 levels
            // caps it at 30.
            int maxLevels = Math.Min(Math.Max(guildLevel + 1 + InactiveBonusCount, DefaultBonusCount), guildLevels.Count);
            int currentItemsCount = _pool.ActiveItems.Count();
            // The pool only grows, so new lines start at index currentItemsCount and existing
            // lines keep their text.
            if (maxLevels > currentItemsCount)
            {
                for (int i = currentItemsCount; i < maxLevels; i++)
                {
                    GuildBonusLine line = _pool.GetNew();
                    // The shown level number is 1-based.
                    line.SetInfo(i + 1, guildLevels[i]);
                    line.Visible = true;
                }
            }

            int num = 0;
            foreach (GuildBonusLine line in _pool.ActiveItems)
            {
                GuildBonusState state;
                if (num <= buildingLevel)
                {
                    state = GuildBonusState.AvaliableToPlayer;
                }
                else if (num <= guildLevel)
                {
                    state = GuildBonusState.AvaliableToGuild;
                }
                else state = GuildBonusState.NotReached;
                line.SetState(state);
                // Lines are stacked one template height apart, starting at the template's
                // position.
                line.Y = _templateLine.Y + (num * _templateLine.Height);
                num++;
            }
            UpdateLocalBounds();
        }
    }
}

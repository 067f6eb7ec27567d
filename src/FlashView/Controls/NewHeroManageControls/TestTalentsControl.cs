/*
 * Lets a hero's talents be tried out on a 6 by 6 grid: only talents in the hero's BoughtTalents
 * list are enabled, clicking a disabled talent buys it, and each change dispatches
 * RecalcHeroStatsEvent so stats are recomputed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Flash;
using UILocalization;
using FlashView.Events;
using ViewModel.Entities;
using ViewModel.Models;
using ViewModel.Utils;
using IEventListener = Flash.IEventListener;

namespace FlashView.Controls.NewHeroManageControls
{
    internal class TestTalentsControl : TalentSetControl
    {
        private Hero _hero;

        public TestTalentsControl(LibraryViewModel libraryViewModel)
            : base(libraryViewModel)
        {
        }

        protected override void Init()
        {
            base.Init();

            foreach (var b in Talents)
                b.Enabled = true;
        }

        /// <summary>
        /// The previous hero's bought list is emptied; the new hero's list then gains its pinned
        /// talent, if one exists.
        /// </summary>
        public void LoadHero(Hero hero)
        {
            if (_hero != null)
            {
                _hero.TalentSet.BoughtTalents.Clear();
            }

            _hero = hero;

            LoadTalentSet(hero);

            var pinned = _hero.TalentSet.FirstOrDefault(i => i.Talent.IsTalentPinned);

            if (pinned.Talent != null)
                _hero.TalentSet.BoughtTalents.Add(pinned.Talent);

            EnableTalents(_hero.TalentSet.BoughtTalents);

            DispatchEvent(new RecalcHeroStatsEvent(_hero));
        }

        /// <summary>
        /// Assumes a full 6 by 6 grid and enables each slot whose talent is in the list.
        /// </summary>
        private void EnableTalents(List<Talent> boughtTalents)
        {
            for (var i = 0; i < 6; i++)
            {
                for (var j = 0; j < 6; j++)
                {
                    var btn = Talents[i, j];
                    btn.Enabled = boughtTalents.Contains(btn.Talent);
                }
            }
        }

        /// <summary>
        /// Clicking an enabled talent keeps it bought, but stats are recalculated in either case.
        /// </summary>
        protected override void OnTalentButtonClick(object sender, MouseEvent e)
        {
            var btn = sender as TalentSetButton;
            if (btn == null)
                return;

            if (!btn.Enabled)
                _hero.TalentSet.BoughtTalents.Add(btn.Talent);

            EnableTalents(_hero.TalentSet.BoughtTalents);
            DispatchEvent(new RecalcHeroStatsEvent(_hero));
        }
    }
}

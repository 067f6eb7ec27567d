/*
 * Builds a 6 by 6 grid of talent buttons by cloning a template clip, and fills them from a hero's
 * talent set, indexed by level and column. Init must run before LoadTalentSet or LoadTalent, since
 * only Init fills the Talents array. Derived classes react to clicks by overriding
 * OnTalentButtonClick.
 */
using Flash;
using Flash.Controls;
using FlashView.DragNDrop;
using ViewModel.Entities;
using ViewModel.Models;
using ViewModel.Utils;

namespace FlashView.Controls.NewHeroManageControls
{
    internal class TalentSetControl : Flash.Controls.Control
    {
        protected readonly TalentSetButton[,] Talents = new TalentSetButton[6, 6];
        [Bind("talentManageSetIcon_mc")]
        private readonly TalentSetButton _templateTalent = new TalentSetButton();
        private readonly LibraryViewModel _libraryViewModel;
        private Hero _lastActiveHero;

        public TalentSetControl(LibraryViewModel libraryViewModel)
        {
            _libraryViewModel = libraryViewModel;
        }

        protected override void Init()
        {
            base.Init();
            InitTalentButtons();
            // The template is only a layout source and stays hidden; its clones are shown.
            _templateTalent.Visible = false;
        }

        private void InitTalentButtons()
        {
            //initialize talent icons on template
            var deltaW = _templateTalent.Width;
            var deltaH = _templateTalent.Height;
            var x = _templateTalent.X;
            var y = _templateTalent.Y;

            // Columns sit side by side and each level is placed above the previous one. E.g. a
            // template at y=100 with height 40 puts level 0 at y=100, level 1 at 55 and level 2 at
            // 10.
            for (var i = 0; i != 6; i++)
            {
                for (var j = 0; j < 6; j++)
                {
                    var talent = DisplayObject.Instantiate(_templateTalent);

                    talent.Click += OnTalentButtonClick;
                    talent.LibraryViewModel = _libraryViewModel;
                    talent.X = x;
                    talent.Y = y;
                    talent.TalentPosition = new LevelColumn { Level = i, Column = j };
                    Talents[i, j] = talent;

                    x += deltaW;
                    talent.Visible = true;
                }

                // The column position resets for the next level.
                x = _templateTalent.X;
                y -= deltaH + 5;
            }
        }


        protected void LoadTalentSet(Hero hero)
        {
            // Covers all 36 cells, so every button is reassigned to this hero.
            for (var i = 0; i < 6; i++)
            {
                for (var j = 0; j < 6; j++)
                {
                    LoadTalent(hero, new LevelColumn {Level = i, Column = j});
                }
            }
        }

        protected void LoadTalent(Hero hero, LevelColumn pos)
        {
            var talent = hero.TalentSet.GetTalent(pos.Level, pos.Column);
            var button = Talents[pos.Level, pos.Column];
            button.ActiveHero = hero;
            button.Talent = talent;
        }


        /// <summary>
        /// Empty hook for derived controls; every cloned button's Click is wired to it.
        /// </summary>
        protected virtual void OnTalentButtonClick(object sender, MouseEvent e)
        {
        }
    }
}

/*
 * Shows a hero's name, level and avatar in the level-up view. Init centers the name at the top.
 * SetHero copies the three values and dereferences hero, so it needs a non-null hero.
 */
using Flash;
using Flash.Controls;
using ViewModel.Entities;
using ViewModel.Entities.Quests;
using ViewModel.Models;
using UILocalization;

namespace FlashView.Controls.LevelUp
{
    public class LevelUpHeroControl : Control
    {
        [Bind("level")]
        private readonly TextField _txtLevel = new TextField();

        [Bind("name_txt")]
        private readonly TrimmedTooltipText _txtHeroName = new TrimmedTooltipText();

        [Bind("icon")]
        private readonly ImageBox _heroImage = new ImageBox();

        protected override void Init()
        {
            base.Init();
            _txtHeroName.Align = TextAlignment.TopCenter;
        }

        public void SetHero(Hero hero)
        {
            _txtHeroName.Text = hero.Name;
            _txtLevel.Text = hero.Level.ToString();
            _heroImage.Image = hero.Avatar;
        }
    }
}

/*
 * Header that shows the active hero's name, portrait, level, rank and a low-level warning, with
 * buttons that step through the hero list. Stepping wraps around at both ends. A change of hero
 * and a change of its parameters both refresh the display. A drop onto the block is handed to the
 * current drag object with a talent-window back context, and the drag then ends.
 */
namespace FlashView.Controls.NewHeroManageControls
{
    using System.Linq;
    using Flash.Controls;
    using Flash;
    using FlashView.DragNDrop;
    using FlashView.Events;
    using FlashView.Utils;
    using UILocalization;
    using ViewModel.Models;
    using CydeRa.NameMaps;

    public class HeroBlock : Control, IForceEventDispathcer
    {
        [Bind("left_btn")]
        private readonly Button _btnHeroListLeft = new Button();

        [Bind("right_btn")]
        private readonly Button _btnHeroListRight = new Button();

        [Bind("icon")]
        private readonly ImageBox _heroPortait = new ImageBox();

        [Bind("name")]
        private readonly TrimmedTooltipText _name = new TrimmedTooltipText();

        [Bind("level")]
        private readonly TextField _level = new TextField();

        [Bind("lowLevel")]
        private readonly HeroLowLevelControl _lowLevelControl = new HeroLowLevelControl();

        [Bind("workHeroPanel_mc")]
        private readonly MovieClip _workIcon = new MovieClip();

        [Bind("rankIconContainer")]
        private readonly RankIcon _icoRank = new RankIcon();

        private readonly HeroesViewModel _heroes;
        private readonly LordViewModel _lord;

        public HeroBlock(HeroesViewModel heroes, LordViewModel lord)
        {
            _heroes = heroes;
            // Stepping wraps: with no hero before the active one the left button picks the last
            // hero, and the right button likewise wraps to the first.
            _btnHeroListLeft.Click += (s, e) => _heroes.ActiveHero = _heroes.PreviousBeforeActive ?? _heroes.LastOrDefault();
            _btnHeroListRight.Click += (s, e) => _heroes.ActiveHero = _heroes.NextAfterActive ?? _heroes.FirstOrDefault();
            _heroes.ActiveHeroChanged += OnActiveHeroChanged;
            _heroes.ActiveHeroParamsChanged += OnActiveHeroChanged;
            _lord = lord;

            AddEventListener<DropEvent>(OnDrop);
        }

        private void OnDrop(DropEvent obj)
        {
            // A drop that arrives without an active drag is ignored.
            if (!DnDController.IsDragging)
            {
                return;
            }

            DnDController.DragObject.DropTo(new TalentWindowBackDropContext(this));
            DnDController.EndDrag();
        }

        protected override void Init()
        {
            base.Init();

            _btnHeroListLeft.TooltipText = TextResources.TooltipTalentListHeroLeftBtn;
            _btnHeroListRight.TooltipText = TextResources.TooltipTalentListHeroRightBtn;
            _workIcon.Visible = false;
            _level.AutoHeight = true;
            _icoRank.Visible = true;
        }

        private void OnActiveHeroChanged()
        {
            var activeHero = _heroes.ActiveHero;

            // A null active hero leaves the previous display in place.
            if (activeHero == null)
            {
                return;
            }

            _name.Text = activeHero.Name;
            // The first three ForceColor entries are read as red, green and blue.
            _name.TextColor = new UnityEngine.Color(activeHero.ForceColor[0], activeHero.ForceColor[1], activeHero.ForceColor[2]);
            _heroPortait.Image = activeHero.Avatar;
            _level.Text = activeHero.Level.ToString();
            _lowLevelControl.Value = activeHero.LordLevelRequire;
            // The warning shows only for an unhired hero whom the lord's level cannot yet afford.
            _lowLevelControl.Visible = !activeHero.IsHired && !HeroesUtils.IsHaveLevelForBuy(activeHero, _lord.Level);

            _icoRank.SetRank(activeHero.RankDescription);
        }

        public void ForceDispatchEvent<T>(T evt) where T : Event
        {
            this.DispatchEvent(evt);
        }
    }
}

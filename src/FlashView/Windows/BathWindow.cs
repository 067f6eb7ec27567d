/*
 * Bath building window that pairs a row of four cycle controls with a draggable hero scroller. On
 * each building change, every cycle control gets the bath and its cycle, and is told whether it is
 * the active cycle and whether any hero inside lacks energy; the scroller is then refilled with
 * the heroes in the building. Process-time ticks only refresh the cycle timers. Hovering the
 * upgrade button highlights the scroller slot that the upgrade would open, and the scroller is
 * registered as the drop highlight for hero drag-and-drop while the window is open.
 */
using System.Collections.Generic;
using System.Linq;
using Flash;
using FlashView.Controls;
using FlashView.Controls.Bath;
using FlashView.DragNDrop;
using FlashView.Utils;
using FlashView.ViewEntities;
using UILocalization;
using ViewModel.Entities;
using ViewModel.Entities.BuildingPlans;
using ViewModel.Entities.Buildings;
using ViewModel.Models;
using ViewModel.Utils;

namespace FlashView.Windows
{
    internal class BathWindow : BaseBuildingWindow<Bath>
    {
        [Bind("bathItem_mc")]
        private readonly BathCycleControl _bathItem = new BathCycleControl();

        [Bind("skips_mc")]
        private readonly FrameText _skips = new FrameText();

        [Bind("list_mc")]
        private readonly HeroItemsScroller _heroItemsScroller;

        private readonly List<BathCycleControl> _bathItems = new List<BathCycleControl>();
        private readonly HeroesViewModel _heroesViewModel;
        private readonly EventsViewModel _events;
        private bool _isOverUpgradeButton;

        public BathWindow(BuildingsViewModel buildingsViewModel, LordViewModel lordViewModel, HeroesViewModel heroesViewModel, EventsViewModel events, ICursorDescriptorFabric cursorDescriptorFabric) : base(buildingsViewModel, lordViewModel, true)
        {
            // The scroller's status texts cover the four combinations of idle or working and empty
            // or filled slots.
            _heroItemsScroller = new HeroItemsScroller(cursorDescriptorFabric, new SlotStateStatusLine
                {
                    IsIdleAndEmpty = TextResources.BuildingItemScrollerStatusTextMoveHeroHere,
                    IsWorkingAndEmpty = TextResources.BuildingItemScrollerStatusTextWhaitEndOfWork,
                    IsIdleAndFilled = TextResources.BuildingScrollerItemCanStartHeroRelaxing,
                    IsWorkingAndFilled = TextResources.BuildingItemScrollerStatusTextWhaitWhileHeroIsTired,
                });
            _heroesViewModel = heroesViewModel;
            _events = events;
        }

        public override PanelState PanelState
        {
            get { return PanelState.HeroPanelDragAndDropState; }
        }

        public override MainPanelType PanelToOpen
        {
            get { return MainPanelType.MapOnly; }
        }

        public IDropHighlight HighLight
        {
            get { return _heroItemsScroller; }
        }

        protected override void Init()
        {
            base.Init();
            // Clones are placed right to left from three widths past the template; with X 10 and
            // width 100 they land at 310, 210, 110 and 10.
            var coord = _bathItem.X + 3 * _bathItem.GetWidth();
            for (int i = 0; i < 4; i++)
            {
                var instance = Instantiate(_bathItem);
                instance.X = coord;
                instance.SetModels(LordViewModel, _events);
                instance.ScrollerWithStatusLine = _heroItemsScroller;
                instance.CloseActionIfCantBeHurryUp = this.Close;
                // Inserting at index 0 reverses the creation order, so _bathItems[0] is the
                // leftmost control and index i matches BathCycles[i].
                _bathItems.Insert(0,instance);
                coord -= _bathItem.GetWidth();
            }
            _skips.Visible = false;
            // The template is only a source for clones and stays hidden, as does the skips text.
            _bathItem.Visible = false;
        }

        public override void OnClosed()
        {
            _heroItemsScroller.StopTutorialHighlight();
            base.OnClosed();
        }

        protected override void OnBuildingChanged(Bath building)
        {
            // A hero counts as injured when its energy is below MaxEnergy; the hero list comes
            // from the view model's active building, not from the parameter.
            var atLeastOnInjured = BuildingsViewModel.ActiveBuilding.HeroesInBuilding.Any(h => (h.MaxEnergy - h.Energy) > 0);
            atLeastOnInjured &= (BuildingsViewModel.ActiveBuilding.HeroesInBuilding.Count > 0);
            HighlightNextLevelSlot(building);
            // Indexing _bathItems by the cycle count assumes at most four cycles, the number of
            // controls created in Init.
            for (int i = 0; i < building.BathCycles.Count; i++)
            {
                _bathItems[i].Building = building;
                _bathItems[i].UpdateVisual(building.BathCycles[i], building.ActiveCycle == building.BathCycles[i], atLeastOnInjured);
            }
            _heroItemsScroller.Building = building;
            _heroItemsScroller.EnergyForSession = _heroesViewModel.RequiredEnergyForSession;
            // The window's current visibility is passed to the scroller along with the slot count,
            // heroes and working flag.
            _heroItemsScroller.UpdatePanel(building.MaxHeroes, BuildingsViewModel.ActiveBuilding.HeroesInBuilding, building.IsWorking, Visible);
        }
        protected override void OnBuildingProcessChanged(Bath building)
        {
            for (int i = 0; i < building.BathCycles.Count; i++)
            {
                _bathItems[i].UpdateTime();
            }
        }

        public TutorialHighlightHelper.HighlightDescriptor HighlightHeroSlot()
        {
            return _heroItemsScroller.StartTutorialHighlight();
        }

        public override void OnOpened()
        {
            base.OnOpened();
            // Drops of heroes are highlighted on this window's scroller while it is open.
            DnDController.DropHeroHightlight = _heroItemsScroller;
        }

        protected override void OnUpgradeBtnOver(bool isOver)
        {
            _isOverUpgradeButton = isOver;
            // The active building may not be a Bath here, so the cast can yield null, which
            // HighlightNextLevelSlot treats as no highlight.
            var activeBuilding = BuildingsViewModel.ActiveBuilding as Bath;
            HighlightNextLevelSlot(activeBuilding);
        }

        private void HighlightNextLevelSlot(Bath building)
        {
            // The slot is highlighted only while the pointer is over upgrade and the upgrade would
            // open a new slot; every other case clears the highlight.
            _heroItemsScroller.HighlightSlotThatWillBeOpened(building != null && building.NewSlotWillBeOpenedWithUpgrade && _isOverUpgradeButton);
        }
    }
}

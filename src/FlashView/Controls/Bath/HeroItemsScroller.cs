/*
 * Shows the heroes placed in a building and lets the user add them by drag-and-drop or the fill
 * button, and remove them all with the unfill button. Fill candidates come from the
 * GetBestHeroesList delegate set by the owner and are taken in the order it returns. Adding and
 * removing go through dispatched DropHeroToBuildingEvent and DropHeroFromBuildingEvent. The fill
 * and unfill buttons appear only when the panel is built with canBeSmartFilled true. Per-slot
 * hints use four caller-supplied strings in SlotStateStatusLine, chosen by whether the building
 * works and whether the slot is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FlashView.DragNDrop;
using FlashView.Events;
using FlashView.Utils;
using Flash;
using Flash.Controls;
using UILocalization;
using ViewModel;
using ViewModel.Entities;
using ViewModel.Entities.Buildings;
using ViewModel.Utils;

namespace FlashView.Controls.Bath
{
    /// <summary>
    /// Holds the four status strings a caller supplies; HeroItemsScroller picks one of them by
    /// working state and slot emptiness.
    /// </summary>
    public class SlotStateStatusLine 
    {
        public SlotStateStatusLine()
        {
        }

        public string IsWorkingAndEmpty { get; set; }
        public string IsIdleAndEmpty { get; set; }
        public string IsWorkingAndFilled { get; set; }
        public string IsIdleAndFilled { get; set; }

    }
    
    internal class HeroItemsScroller : BuildingItemPanel<BuildingHeroControl,Hero>, IForceEventDispathcer
    {
        private readonly ICursorDescriptorFabric _cursorDescriptorFabric;
        private readonly SlotStateStatusLine _stateStatusLine;
        private readonly bool _canBeSmartFilled;
        /// <summary>
        /// A null delegate counts as no heroes available. Order matters, because filling takes the
        /// first N entries.
        /// </summary>
        public Func<IEnumerable<Hero>> GetBestHeroesList;

        /// <summary>
        /// This constructor turns smart filling off, so the fill and unfill buttons stay hidden.
        /// </summary>
        public HeroItemsScroller(ICursorDescriptorFabric cursorDescriptorFabric, SlotStateStatusLine stateStatusLine):this(cursorDescriptorFabric,stateStatusLine,false)
        {
        }

        [Bind("hero_mc")] private readonly BuildingHeroControl _heroIcon = new BuildingHeroControl();
        [Bind("crystal_mc")] private readonly Control _crystalIcon = new Control();
        [Bind("avatar_mc")] private readonly Control _avatarIcon = new Control();

        public HeroItemsScroller(ICursorDescriptorFabric cursorDescriptorFabric, SlotStateStatusLine stateStatusLine, bool canBeSmartFilled)
        {
            _cursorDescriptorFabric = cursorDescriptorFabric;
            _stateStatusLine = stateStatusLine;
            _canBeSmartFilled = canBeSmartFilled;
        }

        /// <summary>
        /// Is passed to every slot control in SetItem.
        /// </summary>
        public float EnergyForSession { get; set; }

        protected override bool CanBeSmartFilled
        {
            get { return _canBeSmartFilled; }
        }

        protected override void Init()
        {
            base.Init();
            InitVisualItems(_heroIcon);
            this.AddEventListener<DropEvent>(OnDrop);
            _avatarIcon.Visible = false;
            _crystalIcon.Visible = false;
            _heroIcon.Visible = false;
        }

        protected override void SetupVisualItem(BuildingHeroControl visualItem)
        {
            visualItem.SetCursorFabric(_cursorDescriptorFabric);
        }

        private void OnDrop(DropEvent obj)
        {
            if (!DnDController.IsDragging)
                return;
            DnDController.DragObject.DropTo(new HeroBuildingPanelDropContext(this, Building));
            DnDController.EndDrag();
        }

        protected override void BtnUnFillOnClick()
        {
            if (Building == null)
                return;
            // The list is copied so that handlers removing heroes from HeroesInBuilding do not
            // alter the sequence being looped over.
            var freeHeroes = Building.HeroesInBuilding.ToList();
            foreach (var hero in freeHeroes)
                this.DispatchEvent(new DropHeroFromBuildingEvent(Building, hero));
        }

        protected override void BtnFillOnClick()
        {
            // This is the number of free slots; for example, 3 allowed minus 2 placed requests 1
            // hero.
            var needCount = MaxLogicItemsCount - CurrentLogicItemCount;
            foreach (var hero in GetBestHeroes(needCount))
                this.DispatchEvent(new DropHeroToBuildingEvent(Building, hero));
        }

        private IEnumerable<Hero> GetBestHeroes(int needHeroCount)
        {
            IEnumerable<Hero> heroInTown = GetBestHeroesList == null ? new List<Hero>() : GetBestHeroesList();
            return heroInTown.Take(needHeroCount);
        }

        protected override void FillStatusLine()
        {
            // The filled-and-working string is used for both buttons while the building works. If
            // neither button is visible, StatusText is left unchanged.
            if (IsWorking)
            {
                StatusText = _stateStatusLine.IsWorkingAndFilled;
                return;
            }

            if (BtnFill.Visible)
            {
                StatusText = HasSuitableItems
                                 ? TextResources.HeroScrollerFillEmptySlotsBySuitableItems
                                 : TextResources.HeroScrollerCantFillEmptySlots;
            }
            // The visibility rules in UpdateVisibilityScroller never show both buttons at once, so
            // this does not overwrite the fill text.
            if (BtnUnFill.Visible)
            {
                StatusText = TextResources.HeroScrollerUnFillSlots;
            }
        }

        protected override void UnFillStatusLine()
        {
            if (IsWorking)
            {
                StatusText = _stateStatusLine.IsWorkingAndFilled;
                return;
                
            }
            StatusText = TextResources.UnFillHeroesButtonStatusText;
        }

        protected override void SetStatusTextForSlot(BuildingHeroControl heroControl)
        {
            if (!heroControl.IsSlotOpened)
            {
                StatusText = TextResources.BuildingItemScrollerStatusTextUpgradeBuilding;
                return;
            }

            // A full-energy warning applies only to an occupied slot in a Bath, and it takes
            // precedence over the working state.
            if (!heroControl.IsSlotEmpty() && heroControl.IsHeroEnergyFull() && Building is ViewModel.Entities.Buildings.Bath)
            {
                StatusText = TextResources.BuildingItemScrollerStatusTextHeroEnergyFull;
                return;
            }

            if (IsWorking)
            {
                StatusText = heroControl.IsSlotEmpty()
                                 ? _stateStatusLine.IsWorkingAndEmpty
                                 : _stateStatusLine.IsWorkingAndFilled;
            }
            else
            {
                StatusText = heroControl.IsSlotEmpty()
                                 ? _stateStatusLine.IsIdleAndEmpty
                                 : _stateStatusLine.IsIdleAndFilled;
            }
        }

        protected override void UpdateVisibilityScroller()
        {
            // This requires smart filling. Example with free slots and candidates available: Fill
            // is shown and Unfill is hidden.
            BtnFill.Visible = CanBeSmartFilled && (HasFreeSlots && (HasSuitableItems || !HasSettedSlots));
            BtnUnFill.Visible = CanBeSmartFilled && (HasSettedSlots && (!HasFreeSlots || !HasSuitableItems));
            BtnFill.Enabled = !IsWorking && HasSuitableItems;
            BtnUnFill.Enabled = !IsWorking;
        }

        protected override bool HasSuitableItems
        {
            // Calls the delegate on every read and asks only for as many heroes as there are free
            // slots.
            get { return GetBestHeroes(MaxLogicItemsCount - CurrentLogicItemCount).Any(); }
        }

        protected override void SetItem(BuildingHeroControl item, Hero visibleHero, bool isBuildingVisible)
        {
            // This is captured before Building is reassigned below, so SetHero can tell a building
            // switch from a plain update.
            var isBuildingChanged = item.Building != Building;
            item.SetEnergyForSession(EnergyForSession);
            item.SetHero(visibleHero, isBuildingChanged);
            item.Building = Building;
            // Empty slots skip the hover status refresh.
            if (visibleHero == null)
                return;
            if (item.IsMouseOver())
            {
                SetStatusTextForSlot(item);
            }
        }

        public void ForceDispatchEvent<T>(T evt) where T : Event
        {
            this.DispatchEvent(evt);
        }
    }
}

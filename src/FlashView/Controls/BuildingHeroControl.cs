/*
 * Shows one hero slot of a building: the avatar or the empty and plus icons, an energy bar, and a
 * hand cursor while a hero is present. SetHero swaps the hero and moves the HeroUpdated
 * subscription from the old hero to the new one, so OnHeroUpdated keeps the bar in step. It also
 * plays take or drop effects when the slot empties or fills within the same building. A left press
 * on a filled slot starts a drag of that hero. SetCursorFabric has to run before a hero is set or
 * the mouse leaves, because the cursor descriptor is used without a null check.
 */
using Flash;
using Flash.Controls;
using FlashView.Controls.Bath;
using FlashView.DragNDrop;
using FlashView.Utils;
using ViewModel;
using ViewModel.Entities;
using ViewModel.Entities.Buildings;
using ViewModel.Utils;

namespace FlashView.Controls
{
    internal class BuildingHeroControl : BuildingPanelVisualClass, IForceEventDispathcer
    {
        [Bind("iconEmpty")]
        private readonly Flash.Controls.Control _emptyIcon = new Flash.Controls.Control();
        [Bind("plus")]
        private readonly Flash.Controls.Control _plusIcon = new Flash.Controls.Control();
        [Bind("icon")]
        private readonly ImageBox _icon = new ImageBox();
        [Bind("roundBarControl")]
        private readonly HeroEnergyControl _barProgress = new HeroEnergyControl();
        [Bind("rankIconContainer")]
        private readonly RankIcon _icoRank = new RankIcon();

        private Hero _hero;

        private ICursorDescriptor _handCursorDescriptor;

        public BuildingHeroControl()
        {
        }
        
        public Building Building { get; set; }
        
        private string Image
        {
            get { return _icon.Image; }
            // A null or empty image shows the empty and plus icons instead of the avatar;
            // SetupVisualState can hide the plus again for a closed slot.
            set
            {
                _icon.Image = value;
                bool isHeroNotNull = !string.IsNullOrEmpty(value);

                _icon.Visible = isHeroNotNull;
                _plusIcon.Visible = _emptyIcon.Visible = !isHeroNotNull;
            }
        }

        protected override void Init()
        {
            base.Init();
            TutorialHighlightHelper.HideHighlightAnimation(this);
            _icoRank.Visible = false;
        }

        public void SetCursorFabric(ICursorDescriptorFabric cursorDescriptorFabric)
        {
            _handCursorDescriptor = cursorDescriptorFabric.Create(CursorType.Hand);
        }

        public void SetEnergyForSession(float value)
        {
            _barProgress.RequiredEnergyForSession = value;
        }

        public void SetHero(Hero hero, bool isBuildingChanged)
        {
            // A building change cancels running effects and skips both effect branches below, so
            // switching buildings never plays take or drop animations.
            if (isBuildingChanged)
            {
                StopAnimateEffects();
            }
            _barProgress.Visible = hero != null;
            
            // Unsubscribing before the new hero is stored stops the old hero from updating this
            // slot and avoids a double handler when the same hero is set again.
            if (_hero != null)
                _hero.HeroUpdated -= OnHeroUpdated;

            // Example: the slot held a hero and now receives null in the same building, so the
            // take effect plays; the reverse case plays the drop effect.
            if (!isBuildingChanged && _hero != null && hero == null)
            {
                AnimateTakeItemEffect();
            }

            if (!isBuildingChanged && hero != null && _hero == null)
            {
                AnimateDropSlotEffect();
            }

            _hero = hero;
            if (_hero == null)
            {
                Image = null;
                _barProgress.ShowChargeAnimation(false);
                return;
            }
            _barProgress.Energy = _hero.Energy;
            _barProgress.MaxEnergy = _hero.MaxEnergy;
            _hero.HeroUpdated += OnHeroUpdated;
            Image = _hero.Avatar;
            // The charge animation runs only while the hero works in a building that is not a
            // Tavern.
            _barProgress.ShowChargeAnimation(_hero.IsBusyInBuilding && !(_hero.BusyInBuilding is Tavern));
            // Covers a pointer that is already over the slot when the hero arrives, since
            // OnMouseOver pushes the cursor only while a hero is set.
            if (IsMouseOver())
                _handCursorDescriptor.Push();
        }

        public bool IsHeroEnergyFull()
        {
            return _hero.Energy == 100;
        }

        public override bool IsSlotEmpty()
        {
            return _hero == null;
        }

        private void OnHeroUpdated(Hero hero)
        {
            _barProgress.Visible = hero != null;
            if (_hero == null)
                return;
            _barProgress.Energy = _hero.Energy;
            _barProgress.MaxEnergy = _hero.MaxEnergy;
            _barProgress.ShowChargeAnimation(_hero.IsBusyInBuilding && !(_hero.BusyInBuilding is Tavern));
        }

        protected override void OnMouseOver(Flash.MouseEvent args)
        {
            base.OnMouseOver(args);
            if (_hero != null)
                _handCursorDescriptor.Push();
        }

        protected override void OnMouseOut(Flash.MouseEvent args)
        {
            base.OnMouseOut(args);
            _handCursorDescriptor.Pop();
        }

        protected override void OnMouseDown(Flash.MouseEvent args)
        {
            // Only a left press on a slot with both an image and a hero starts a drag; the drag
            // object carries the hero, the building and the icon.
            if (args.Button != MouseButton.Left)
                return;
            if (string.IsNullOrEmpty(Image) || _hero == null)
                return;

            var dragObject = new BuildingHeroDragObject(_hero, Building, _icon);
            DnDController.TryStartDrag(dragObject);
        }

        public override void SetupVisualState(bool isSlotOpened, bool isWorking)
        {
            IsSlotOpened = isSlotOpened;
            // The plus shows only for an opened slot that is also empty, since the empty icon's
            // visibility follows the hero image.
            _plusIcon.Visible = isSlotOpened && _emptyIcon.Visible;
            // Filters apply to closed slots and to working ones; an open idle slot is drawn plain.
            var isEnableFilters = !isSlotOpened || isWorking;
            EnableFilters = isEnableFilters;
        }

        public void ForceDispatchEvent<T>(T evt) where T : Flash.Event
        {
            DispatchEvent(evt);
        }
    }
}

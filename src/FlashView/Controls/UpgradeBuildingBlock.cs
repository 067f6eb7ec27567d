/*
 * Shows one building's icon, name and level with an upgrade button, and enables the button from
 * the lord's resources, the level-up price and a cooldown. SetBuilding loads a building. Calling
 * it again with the same building after its level changed plays the upgrade animations and locks
 * the button until OnCooldownFinished runs. A click dispatches an UpgradeBuildingEvent rather than
 * upgrading here. Hovering the button fills and shows a tooltip, which is refreshed when resources
 * change while the pointer stays over the same building's button.
 */
using System;
using Flash;
using Flash.Controls;
using FlashView.Utils;
using ModelData;
using CydeRa;
using UILocalization;
using ViewModel;
using ViewModel.Entities;
using ViewModel.Entities.Buildings;
using ViewModel.Models;
using Math = System.Math;

namespace FlashView.Controls
{
    internal class UpgradeBuildingBlock : Control, IForceEventDispathcer
    {
        #region Bindings

        [Bind("upg_btn")]
        private readonly Button _btnUpgrade = new Button();
        [Bind("icon")]
        private readonly ImageBox _icoBuilding = new ImageBox();
        [Bind("level")]
        private readonly HeroPanelLevel _levelBlock = new HeroPanelLevel();
        #endregion
        [Bind("bldName_mc")]
        protected readonly FrameText BuildingNameText = new FrameText();
        private readonly LordViewModel _lordViewModel;
        /// <summary>
        /// The level-up price is captured in SetBuilding, and CanUpgrade reads this field rather
        /// than its argument.
        /// </summary>
        private ResourcePack _levelUpPrice;

        private Building _building;
        /// <summary>
        /// Set on button hover and cleared on mouse out; it lets UpdateLevelUpButtonState refresh
        /// the tooltip only while it belongs to the current building.
        /// </summary>
        private Building _lastBuildingForTooltip;

        private int _level;

        /// <summary>
        /// True while the post-upgrade button animation runs; it blocks both clicks and enabling.
        /// </summary>
        private bool _isBtnOnCooldown;

        private readonly TutorialHighlightHelper _tutorialHighlighter = new TutorialHighlightHelper();

        public UpgradeBuildingBlock(LordViewModel lordViewModel)
        {
            _lordViewModel = lordViewModel;
            // Button state is re-evaluated on every resource change, not just when a building is
            // set.
            _lordViewModel.ResourcesUpdated += UpdateLevelUpButtonState;
        }

        public event Action<bool> UpgradeButtonOver;

        public TooltipPosition UpgradeTooltipPosition { get; set; }
        protected override void Init()
        {
            base.Init();
            _btnUpgrade.Click += OnBuildingUpgrade;
            _btnUpgrade.MouseOver += OnUpgradeMouseOver;
            _btnUpgrade.MouseOut += OnUpgradeMouseOut;
            _btnUpgrade.ClickSound = "ConstructionLevelUp";
            BuildingNameText.FrameTextMode = FrameTextMode.KeepMinWidth;
            // Any tooltip position assigned before Init runs is replaced by this default.
            UpgradeTooltipPosition = TooltipPosition.DownCenterTooltip;
        }

        private void OnBuildingUpgrade(object sender, MouseEvent e)
        {
            // The button may still receive clicks during the cooldown animation, so the flag is
            // checked here as well.
            if (_isBtnOnCooldown)
            {
                return;
            }
            this.DispatchEvent(new Events.UpgradeBuildingEvent(_building));
        }

        public void OnCooldownFinished()
        {
            _isBtnOnCooldown = false;
            UpdateLevelUpButtonState();
        }

        /// <summary>
        /// The stored level is zero-based, while the level block shows it plus one. For example,
        /// building level 0 displays as 1.
        /// </summary>
        private int Level
        {
            get
            {
                return _level;
            }
            set
            {
                _levelBlock.Level = value + 1;
                _level = value;
            }
        }

        public void SetBuilding(Building building)
        {
            // Compares against _level before it is overwritten below, so this branch means the
            // same building came back with a new level. It restarts the building animation and
            // locks the button until the button animation calls OnCooldownFinished.
            if (_building == building && _level != building.Level)
            {
                Animations.UpgradeBuildingAnimation.StopAnimatingBuildingUpgrade(this);
                Animations.UpgradeBuildingAnimation.AnimateBuildingUpgrade(this);
                _isBtnOnCooldown = true;
                Animations.UpgradeBuildingAnimation.StartUpgradeButtonAnimation(_btnUpgrade, OnCooldownFinished);
            }

            // Switching buildings stops any animation and clears the cooldown, so the new building
            // is not locked by the old one's upgrade.
            if (_building != building)
            {
                Animations.UpgradeBuildingAnimation.StopAnimatingBuildingUpgrade(this);
                _isBtnOnCooldown = false;
                Animations.UpgradeBuildingAnimation.StopUpgradeButtonAnimation(_btnUpgrade);
            }

            _building = building;

            _icoBuilding.Image = building.BuildingPlan.Image;

            SetBuildingName(building);

            _levelUpPrice = building.PriceForLevelUp;
            Level = building.Level;
            // The button is hidden at max level, and the level block is hidden when MaxLevel is 0.
            _btnUpgrade.Visible = building.Level < building.MaxLevel;
            _levelBlock.Visible = building.MaxLevel != 0;

            UpdateLevelUpButtonState();
        }

        protected virtual void SetBuildingName(Building building)
        {
            BuildingNameText.SetText(building.BuildingPlan.Name);
        }

        protected virtual bool CanUpgrade(Building building)
        {
            // Population in the compared pack becomes the free room, clamped at zero. For example,
            // max 50 and current 45 gives 5, while current 52 gives -2, which becomes 0.
            var populationLimit = _lordViewModel.MaxResources.Population - _lordViewModel.Resources.Population;
            populationLimit = Math.Max(0, populationLimit);

            ResourcePack resources = _lordViewModel.Resources;
            resources.Population = populationLimit;

            // Requires a non-empty price, the pack passing MoreThan against that price, and no
            // cooldown.
            return _levelUpPrice != ResourcePack.Empty && resources.MoreThan(_levelUpPrice) && !_isBtnOnCooldown;
        }

        protected virtual Events.DynamicTooltipFillEvent CreateToolTipEvent(Building building)
        {
            return new Events.DynamicTooltipFillEvent(building, building.BuildingPlan.UpgradeTooltip);
        }

        protected void UpdateLevelUpButtonState()
        {
            _btnUpgrade.Enabled = CanUpgrade(_building);
            // The tooltip is only re-sent while the pointer is over the button and the tooltip
            // opened for this same building.
            if ((_btnUpgrade.IsMouseOver() && _lastBuildingForTooltip == _building))
            {
                if (_building == null || _building.BuildingPlan == null)
                {
                    return;
                }

                this.DispatchEvent(CreateToolTipEvent(_building));
            }
        }

        private void OnUpgradeMouseOver(object sender, MouseEvent e)
        {
            // Shows nothing when the DataAssert call on the plan check returns true.
            if (CLI.DataAssert(_building.BuildingPlan != null, "Not set BuildingPlan for Building"))
            {
                return;
            }

            Flash.Utils.EventHelper.Invoke(UpgradeButtonOver, true);
            // Remembering the building lets later resource updates refresh this open tooltip.
            _lastBuildingForTooltip = _building;
            this.DispatchEvent(CreateToolTipEvent(_building));
            // The tooltip content is dispatched before the visibility event.
            this.DispatchEvent(new VisibilityTooltipEvent(true, _btnUpgrade, UpgradeTooltipPosition));
        }

        private void OnUpgradeMouseOut(object sender, MouseEvent mouseEvent)
        {
            Flash.Utils.EventHelper.Invoke(UpgradeButtonOver, false);
            _lastBuildingForTooltip = null;
            this.DispatchEvent(new VisibilityTooltipEvent(false, _btnUpgrade));
        }

        /// <summary>
        /// HACK Магический метод.
        /// Используется в тех ситуациях, когда на ui-компонент показывается другой ui-компонент высшего порядка
        /// и нужно скрыть события на предыдущем ui-компоненте.
        /// Для каждого события потомка нужно переопределять методы OnMouseOver и OnMouseOut
        /// и выбрасывать соответствующие события в которых происходит проверка visibility компонента, на котором событие диспатчится...
        /// Один метод позволяет сэкономить кучу кода, что и сделано
        /// </summary>
        /// <param name="evt">Событие, которое нужно диспатчить</param>
        public void ForceDispatchEvent<T>(T evt) where T : Event
        {
            this.DispatchEvent(evt);
        }

        public TutorialHighlightHelper.HighlightDescriptor ShowHighlight()
        {
            // The highlight always targets the upgrade button, not the whole block.
            return _tutorialHighlighter.HighlightElement(_btnUpgrade);
        }

        public void StopHighlight()
        {
            // Clears every highlight this helper created, not only the last descriptor.
            _tutorialHighlighter.ClearAll();
        }
    }
}

/*
 * One item in the building strip. It shows a plan's icon, name, price and level, plus a counter
 * when several pocket plans are stacked on it. The first plan in _plans drives the display.
 * UpdateVisual recomputes the lock, price and enabled state whenever the lord's resources or RPG
 * data, the extension level or a plan's building count changes. Left-clicking an enabled item
 * dispatches BuildConstructionEvent, or opens the refill dialog when gold is short. Pocket items
 * also offer build and sell entries in a context menu. SetModels must run before any plan is
 * added, because UpdateVisual reads the lord view model.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Flash;
using Flash.Controls;
using FlashView.Controls.ContainersWidget;
using FlashView.Events;
using FlashView.Utils;
using UILocalization;
using ViewModel.Entities;
using ViewModel.Entities.BuildingPlans;
using ViewModel.Models;
using ImageBox = Flash.Controls.ImageBox;
using System;
using FlashView.Windows.DialogStates;


namespace FlashView.Controls.ContainersWidget.Constructions
{
    internal class ConstructControl : NonTemplateAnimatedPanelItem, IForceEventDispathcer
    {
        private bool _enabled;
        private const int CanBildAnyCountOfBuildings = -1;

        [Bind("constructIcon_mc")]
        private readonly ImageBox _icoConstruct = new ImageBox();

        [Bind("constructText_txt")]
        private readonly TextField _txtConstruct = new TextField();

        [Bind("constructSilverCost_mc")]
        private readonly PriceControl _priceControl = new PriceControl();

        [Bind("constructBuild_btn")]
        private readonly TextButton _btnBuild = new TextButton();

        [Bind("glow")]
        private readonly Control _smallGlow = new Control();

        [Bind("lock")]
        private readonly Control _lock = new Control();

        [Bind("level")]
        private readonly HeroPanelLevel _buildingLevel = new HeroPanelLevel();

        [Bind("lowLevel")]
        private readonly HeroLowLevelControl _lowLevelControl = new HeroLowLevelControl();

        [Bind("counter")]
        private readonly TextField _txtCount = new TextField();

        /// <summary>
        /// BuildingPlansContainer puts more than one plan here only for pocket plans with equal Id
        /// and Level.
        /// </summary>
        private readonly List<BuildingPlan> _plans = new List<BuildingPlan>();

        private LordViewModel _lordViewModel;
        private EventsViewModel _events;
        private int _extensionLevel;
        public Control TooltipPositionControl;

        #region IseForceEventDispathcerImplementation 

        void IForceEventDispathcer.ForceDispatchEvent<T>(T evt)
        {
            DispatchEvent(evt);
        }

        #endregion

        public ConstructionTabType ConstructionTabType { get; private set; }
        
        public ReadOnlyCollection<BuildingPlan> Plans { get { return _plans.AsReadOnly(); } }

        /// <summary>
        /// The getter returns the first plan or null. The setter ignores null and otherwise copies
        /// the plan's data into the child controls.
        /// </summary>
        private BuildingPlan Plan
        {
            get { return _plans.Count > 0 ? _plans[0] : null; }
            set
            {
                if (value == null) 
                    return;
                var buildingPlan = value;
                // The shown level is one above the plan's Level, and it is visible only for Level
                // above 0. For example, Level 2 shows 3.
                _buildingLevel.Level = buildingPlan.Level + 1;
                _buildingLevel.Visible = buildingPlan.Level > 0;
                
                _priceControl.SetResources(buildingPlan.ResourcePrice);
                _icoConstruct.Image = buildingPlan.Image;
                _txtConstruct.Text = buildingPlan.Name;
                ConstructionTabType = buildingPlan.ConstructionTab;
                _lowLevelControl.Value = buildingPlan.LevelRequired;
                UpdateVisual();
            }
        }

        /// <summary>
        /// Disabling applies the icon filters and disables the build button.
        /// </summary>
        private bool Enabled
        {
            get { return _enabled; }
            set
            {
                _enabled = value;
                ApplyFilters(!value);
                _btnBuild.Enabled = value;
            }
        }

        #region Overrides

        protected override void Init()
        {
            base.Init();

            _txtConstruct.Align = TextAlignment.TopCenter;
            _smallGlow.Visible = false;
            _btnBuild.Text = TextResources.HeroPanelBuildBtn;
            // The whole item reacts to clicks, not only the build button.
            Click += OnBuild;
            _btnBuild.MouseOut += OnBtnMouseOut;
            _icoConstruct.SizeMode = ImageSizeMode.AutoSize;
            _txtCount.Visible = false;
        }

        public void SetModels(LordViewModel lord, EventsViewModel events)
        {
            _lordViewModel = lord;
            _events = events;
            _priceControl.SetLord(_lordViewModel);
            _priceControl.Cash = _lordViewModel.Resources;
            // Resource and RPG updates recompute the lock, price and enabled state.
            _lordViewModel.ResourcesUpdated += UpdateVisual;
            _lordViewModel.RPGUpdated += UpdateVisual;
            UpdateVisual();
        }

        #endregion

        public void AddBuildingPlan(BuildingPlan plan)
        {
            _plans.Add(plan);
            // Only the first plan sets the display. Later plans only raise the stack count.
            if (_plans.Count == 1)
                Plan = plan;

            plan.NumberOfBuildingsChanged += UpdateVisual;
            UpdateStackCount();
        }

        public void RemoveBuildingPlan(BuildingPlan plan)
        {
            _plans.Remove(plan);

            plan.NumberOfBuildingsChanged -= UpdateVisual;
            UpdateStackCount();
        }

        private void UpdateStackCount()
        {
            // The counter appears only for two or more plans. Three plans, for example, format the
            // counter text with 3.
            if (_plans.Count <= 1)
            {
                _txtCount.Visible = false;
                return;
            }
            else
            {
                _txtCount.Visible = true;
                _txtCount.Text = String.Format(TextResources.ConstructionPanelStackCounterPrefiks, _plans.Count);
            }

        }

        private void UpdateVisual()
        {
            if (Plan == null)
                return;
            // The low-level marker shows for non-pocket plans whose required level exceeds the
            // lord's level. The lock shows when the limit is reached and no low-level marker is
            // shown.
            _lowLevelControl.Visible = (Plan.LevelRequired > _lordViewModel.Level) && Plan.ConstructionTab != ConstructionTabType.Pocket;
            _lock.Visible = Plan.IsLimitReached && _lowLevelControl.Visible == false;
            // Population in the cash pack is replaced by free capacity, max minus current and not
            // below 0. Example: max 50 and current 45 gives 5, so the price control compares the
            // population cost with that room.
            var pack = _lordViewModel.MaxResources.Population - _lordViewModel.Resources.Population;
            pack = Math.Max(0, pack);
            var resources = _lordViewModel.Resources;
            resources.Population = pack;
            _priceControl.Cash = resources;
            _priceControl.Visible = !Plan.IsLimitReached || Plan.ConstructionTab == ConstructionTabType.Pocket;
            
            // Pocket items show only the population part of the price.
            if (Plan.ConstructionTab == ConstructionTabType.Pocket)
                _priceControl.SetOverridePrice(new ResourcePack {Population = Plan.ResourcePrice.Population});
            else
                _priceControl.ClearOverridePrice();

            Enabled = CanBeBuilt();
        }

        /// <summary>
        /// Checks run in order: the limit, then all resources except gold. An expansion plan next
        /// needs its ExpansionLevel to equal the current extension level. Then the level
        /// requirement applies to non-pocket plans, and finally the extension level must be above
        /// 0. Example: a non-pocket plan with enough resources and level but extension 0 returns
        /// false.
        /// </summary>
        private bool CanBeBuilt()
        {
            if (Plan.IsLimitReached)
                return false;

            if (!_priceControl.IsResourcesEnoughButGold)
                return false;

            if (Plan is ExpansionPlan)
            {
                var expansionPlan = (ExpansionPlan)Plan;
                return expansionPlan.ExpansionLevel == _extensionLevel;
            }

            if (Plan.LevelRequired > _lordViewModel.Level && Plan.ConstructionTab != ConstructionTabType.Pocket)
                return false;

            return (_extensionLevel > 0);
        }

        #region ContextMenu

        /// <summary>
        /// Only pocket plans get a menu. Build is added when CanBeBuilt is true, and Sell is always
        /// added.
        /// </summary>
        protected override void FillContextMenuList()
        {
            ContextMenuList.Clear();
            if (Plan == null || Plan.ConstructionTab != ConstructionTabType.Pocket)
                return;
           
            Action constructionAction = BuildConstruction;
            Action sellBuildingFromPoketAction = OnSellBuildingFromPocket;
            
            if (CanBeBuilt())
            {
                ContextMenuList.Add(new ContextMenuItem(constructionAction, TextResources.ContextMenuBuild));
            }
            ContextMenuList.Add(new ContextMenuItem(sellBuildingFromPoketAction, TextResources.ContextMenuSellBuilding));
        }

        private void OnSellBuildingFromPocket()
        {
            // Idle is dispatched before the sell request.
            this.DispatchEvent(new BuildingModeEvent(BuildingMode.Idle));
            this.DispatchEvent(new SellFromPocketEvent(Plan));
        }

        #endregion

        #region Controls reaction

        private void ApplyFilters(bool enabled)
        {
            _icoConstruct.EnableFilters = enabled;
            _icoConstruct.EnableColorTransform = enabled;
        }

        private void OnBuild(object sender, MouseEvent e)
        {
            if (!Enabled)
                return;
            // Only the left button builds. Other buttons are left to the context menu.
            if (e.Button != MouseButton.Left)
                return;
            BuildConstruction();
        }

        private void BuildConstruction()
        {
            TutorialHighlightHelper.HideHighlightAnimation(this);
            // With every resource including gold enough, it dispatches the build event. Otherwise
            // it opens the refill dialog only when gold is short, and does nothing if only other
            // resources are missing.
            if (_priceControl.IsResourcesEnough)
            {
                DispatchEvent(new BuildConstructionEvent(Plan));
                return;
            }

            if (!_priceControl.IsEnoughGold)
                this.DispatchEvent(new ShowDialogEvent(new RefillAccountDialogState(Plan.ResourcePrice.Gold, _lordViewModel, _events,this), WindowManager.WindowPriority.Important));
        }

        #endregion

        public void SetExtensionLevel(int extensionLevel)
        {
            _extensionLevel = extensionLevel;
            UpdateVisual();
        }

        protected override void OnMouseOver(MouseEvent args)
        {
            base.OnMouseOver(args);
            ShowTooltip();           
        }

        private void ShowTooltip()
        {
            DispatchEvent(new DynamicTooltipFillEvent(Plan, Plan.Tooltip));
            // The tooltip anchors to TooltipPositionControl when one is set and the context menu
            // list has items. Otherwise it anchors to this item.
            var positionalObject = (TooltipPositionControl != null && ContextMenuList.Count != 0) ? TooltipPositionControl : (InteractiveObject)this;
            DispatchEvent(new VisibilityTooltipEvent(true, positionalObject, TooltipPosition.CentrateHorisontal));
        }

        protected override void OnMouseOut(MouseEvent args)
        {
            base.OnMouseOut(args);
            DispatchEvent(new VisibilityTooltipEvent(false, this));
        }

        /// <summary>
        /// Leaving the build button while still over the item shows the tooltip again.
        /// </summary>
        void OnBtnMouseOut(object sender, MouseEvent e)
        {
            if (IsMouseOver())
                ShowTooltip();
        }
    }
}

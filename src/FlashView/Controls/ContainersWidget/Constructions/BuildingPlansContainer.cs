/*
 * Shows building plans as a horizontal strip of ConstructControl items taken from an object pool
 * and filtered by the selected construction tab. Changes to the plan collection add or remove
 * plans. Pocket plans with the same Id and Level share one control as a stack, while every other
 * plan gets its own control. After each change the active controls are sorted, then the visible
 * ones are placed side by side at OneStep spacing. _visibleItems records their order for
 * selection, scrolling and tutorial highlights. Tabs are enabled from the extension level and
 * their contents, and hiding the panel requests Idle mode through the construction buttons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Flash;
using Flash.Controls;
using FlashView.Utils;
using FlashView.ViewEntities;
using CydeRa;
using UILocalization;
using ViewModel.Entities;
using ViewModel.Entities.BuildingPlans;
using ViewModel.Models;
using ViewModel.Utils;


namespace FlashView.Controls.ContainersWidget.Constructions
{
    internal class BuildingPlansContainer : NonTemlateBaseContainer
    {
        [Bind("constructItem_mc")]        
        private readonly ConstructControl _templateConstruction = new ConstructControl();

        private readonly BuildingPlansViewModel _buildingPlans;
        private float _itemWidth;

        private ConstructionButtons _constructionButtons;

        /// <summary>
        /// Replaced by AddTabs. While it is still empty, ChangeTabsVisualisation returns at once.
        /// </summary>
        private List<ContainersTab<ConstructionTabType>> _containerTabs = new List<ContainersTab<ConstructionTabType>>();
        /// <summary>
        /// Tab whose controls are currently visible. AddConstruction shows a new control only if
        /// its plan belongs to this tab.
        /// </summary>
        private ConstructionTabType _currentBuildingTabType;
        private readonly LordViewModel _lord;
        private readonly Control _tooltipPositionControl;

        private readonly TutorialHighlightHelper _highlightHelper = new TutorialHighlightHelper();

        private readonly ObjectPool<ConstructControl> _pool;
        /// <summary>
        /// Visible active controls in layout order, rebuilt by ArrangeControls. An index in this
        /// list is what EnsureVisible receives.
        /// </summary>
        private readonly List<ConstructControl> _visibleItems = new List<ConstructControl>();
        private readonly EventsViewModel _events;

        public BuildingPlansContainer(BuildingPlansViewModel buildingPlans, LordViewModel lord, EventsViewModel events, Control tooltipPositionControl)
        {
            _buildingPlans = buildingPlans;            
            _lord = lord;
            _events = events;
            _tooltipPositionControl = tooltipPositionControl;

            _buildingPlans.CollectionChanged += OnBuildingPlanListChanged;
            _buildingPlans.ExtensionLevelChanged += OnExtensionLevelChanged;
            _buildingPlans.CollectionSorted += ArrangeControls;

            // Each pooled item is instantiated from the bound template, which Init hides.
            _pool = new ObjectPool<ConstructControl>(() => DisplayObject.Instantiate(_templateConstruction));
        }

        private void OnExtensionLevelChanged()
        {
            // Passes the new level to every active control, and each control then recomputes
            // whether it can be built.
            foreach (var control in _pool.ActiveItems.Where(control => control != null))
            {
                control.SetExtensionLevel(_buildingPlans.ExtensionLevel);
            }
        }

        public override float OneStep { get { return _itemWidth; } }

        public IEnumerable<ConstructControl> Items { get { return _pool.ActiveItems; } }

        public void SetConstructionButtons(ConstructionButtons constructionButtons)
        {
            _constructionButtons = constructionButtons;
        }

        /// <summary>
        /// Selects only the first visible control holding the plan and leaves other selections
        /// unchanged.
        /// </summary>
        public void SelectBuilding(BuildingPlan buildingPlan)
        {
            foreach (var control in _visibleItems)
            {
                if (control == null || !control.Plans.Contains(buildingPlan))
                    continue;
                control.IsSelected = true;

                break;
            }
        }

        public void ClearSelection()
        {
            foreach (var control in _pool.ActiveItems)
            {
                if (control == null)
                    continue;
                control.IsSelected = false;
            }
        }

        #region Overrides

        protected override void Init()
        {
            base.Init();
            // The step is one pixel less than the template width, so neighbouring items overlap by
            // one pixel.
            _itemWidth = _templateConstruction.Width - 1;

            _templateConstruction.Visible = false;
        }

        protected override int VisibleItemsCount { get { return _visibleItems.Count; } }

        protected override void SetItemsPanelState(PanelState value)
        {
        }

        #endregion

        protected override void ArrangeControls()
        {
            // Returns early while the pool has not been created yet.
            if (_pool == null)
                return;
            _visibleItems.Clear();
            var visibleItemsCount = 0;

            foreach (var control in _pool.ActiveItems.Where(v => v.Visible))
            {
                _visibleItems.Add(control);
                // Example: with OneStep 99, the third visible item goes to 2 * 99 + 0.1 = 198.1.
                control.X = visibleItemsCount * OneStep + 0.1f;
                visibleItemsCount++;
            }
        }

        /// <summary>
        /// Refreshed and NotLast add their plans, while Cleared and Removed remove them. Any other
        /// change type only re-sorts and re-arranges.
        /// </summary>
        private void OnBuildingPlanListChanged(object sender, OrderedCollectionChangedArgs<BuildingPlan> args)
        {
            switch (args.ChangedType)
            {
                case OrderedCollectionChangedType.Refreshed:
                case OrderedCollectionChangedType.NotLast:
                    {
                        foreach (var plan in args.Items)
                            AddConstruction(plan);
                        break;
                    }
                case OrderedCollectionChangedType.Cleared:
                case OrderedCollectionChangedType.Removed:
                    {
                        foreach (var plan in args.Items)
                            RemoveConstruction(plan);
                        break;
                    }
            }
            SortControls();
            ArrangeControls();
        }

        private void AddConstruction(BuildingPlan buildingPlan)
        {
            // Plans on the Deleted tab never get a control.
            if (buildingPlan.ConstructionTab == ConstructionTabType.Deleted)
                return;
            // Only pocket plans can join an existing control, because FindStackControl returns
            // null for every other tab.
            var control = FindStackControl(buildingPlan);
            if (control == null)
            {
                control = _pool.GetNew();
                control.SetModels(_lord, _events);
                control.SetExtensionLevel(_buildingPlans.ExtensionLevel);
                control.TooltipPositionControl = _tooltipPositionControl;
                // A control whose plan belongs to another tab starts hidden.
                control.Visible = _currentBuildingTabType == buildingPlan.ConstructionTab;
            }
            control.AddBuildingPlan(buildingPlan);
            RescaleAndRefresh();
        }

        private void SortControls()
        {
            // Controls with no plans sort to the end. Otherwise the order follows
            // CompareBuildingPlans applied to each control's first plan.
            _pool.SortActiveItems((a, b) =>
            {
                if (a.Plans.Count == 0) return 1;
                if (b.Plans.Count == 0) return -1;
                if (a.Plans.Count == 0 && b.Plans.Count == 0) return 0;
                return BuildingPlansViewModel.CompareBuildingPlans(a.Plans.First(), b.Plans.First());
            });
        }

        /// <summary>
        /// The stack key is the Id and Level of the first plan of an active Pocket control.
        /// Example: two pocket plans with Id 5 and Level 2 share one control, whose counter then
        /// shows 2.
        /// </summary>
        private ConstructControl FindStackControl(BuildingPlan buildingPlan)
        {
            if (buildingPlan.ConstructionTab != ConstructionTabType.Pocket)
                return null;
            var founded = from c in _pool.ActiveItems
                          where c.ConstructionTabType == ConstructionTabType.Pocket
                          let plan = c.Plans.First()
                          where plan.Id == buildingPlan.Id &&
                                plan.Level == buildingPlan.Level
                          select c;
            return founded.FirstOrDefault();
        }

        private void RemoveConstruction(BuildingPlan buildingPlan)
        {
            // Finds the control whose plan list contains this exact plan. If none is found, it
            // logs a warning and changes nothing.
            var control = _pool.ActiveItems.FirstOrDefault(x => x.Plans.Contains(buildingPlan));
            if (control == null)
            {
                CLI.Warning("Construction not exist in BuildingPanel");
                return;
            }

            control.RemoveBuildingPlan(buildingPlan);
            // A stacked control returns to the pool only when its last plan is removed. It is also
            // hidden and moved back to X 0.
            if (control.Plans.Count == 0)
            {
                _pool.ReleaseObject(control);
                control.Visible = false;
                control.X = 0;
            }

            RescaleAndRefresh();
        }

        #region BaseContainer implementation

        /// <summary>
        /// Does nothing if the visibility is unchanged. On hide it clears tutorial highlights and
        /// requests Idle, which needs SetConstructionButtons to have been called first.
        /// </summary>
        public override void ShowPanel(bool show)
        {
            if (Visible == show)
                return;
            base.ShowPanel(show);
            if (show)
                return;
            _highlightHelper.ClearAll();
            _constructionButtons.RequestChangeBuildingMode(BuildingMode.Idle);
        }

        /// <summary>
        /// Handler for each tab's CheckedChanged. It shows only the controls of the chosen tab,
        /// scrolls back to the first item, re-lays out the strip and notifies listeners.
        /// </summary>
        private void SetConstructionTab(ConstructionTabType type)
        {
            _currentBuildingTabType = type;
            int visibleItemCount = 0;
            foreach (var control in _pool.ActiveItems)
            {
                if (control == null)
                    continue;

                control.Visible = control.ConstructionTabType == type;
                if (control.Visible)
                    ++visibleItemCount;
            }

            MoveToIndex(0, false);
            ArrangeControls();
            InvokePanelUpdated();
        }

        /// <summary>
        /// Attaches the handler to every tab and checks the first tab once its handler is attached.
        /// </summary>
        public void AddTabs(List<ContainersTab<ConstructionTabType>> containerTabs)
        {
            _containerTabs = containerTabs;
            for (int i = 0; i < containerTabs.Count; i++)
            {
                containerTabs[i].CheckedChanged += SetConstructionTab;
                if (i == 0)
                    _containerTabs[i].Checked = true;
            }
        }

        public void ChangeTabsVisualisation()
        {
            if (_containerTabs.Count == 0)
            {
                return;
            }

            bool lockedTabWasSelected = false;
            bool activeTabWasSelected = false;

            for (int i = 0; i < _containerTabs.Count; i++)
            {
                // A tab is enabled when it holds at least one plan and either an extension exists
                // or it is the default tab type. Example: with ExtensionLevel 0, only the default
                // tab can be enabled, and only if it has plans.
                var enabled = (_buildingPlans.ExtensionLevel > 0 || _containerTabs[i].Type == default(ConstructionTabType))
                                && IsTabContainsBuildings(_containerTabs[i].Type);
                _containerTabs[i].Enabled = enabled;

                if (_containerTabs[i].Checked)
                {
                    if (_containerTabs[i].Enabled)
                    {
                        activeTabWasSelected = true;
                    }
                    else
                    {
                        lockedTabWasSelected = true;
                        _containerTabs[i].Checked = false;
                    }
                }
            }

            // If the checked tab has just been disabled, or no enabled tab was checked, the first
            // enabled tab is checked instead. If no tab is enabled, none stays checked.
            if (lockedTabWasSelected || !activeTabWasSelected)
            {
                for (int i = 0; i < _containerTabs.Count; i++)
                {
                    if (_containerTabs[i].Enabled)
                    {
                        _containerTabs[i].Checked = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Checks the view model's plans directly, not the controls, so hidden and unstacked plans
        /// count too.
        /// </summary>
        private bool IsTabContainsBuildings(ConstructionTabType type)
        {
            return _buildingPlans.Any(x => x.ConstructionTab == type);
        }

        #endregion

        #region Tutorial

        /// <summary>
        /// Returns null when no control holds the plan. Otherwise it checks only the control's tab,
        /// scrolls to the control's index in _visibleItems and highlights it.
        /// </summary>
        public TutorialHighlightHelper.HighlightDescriptor Highlight(BuildingPlan item)
        {
            var control = _pool.ActiveItems.FirstOrDefault(x => x.Plans.Contains(item));
            if (control == null)
                return null;

            foreach (var tab in _containerTabs)
                tab.Checked = tab.Type == control.ConstructionTabType;

            EnsureVisible(_visibleItems.IndexOf(control));
            return _highlightHelper.HighlightElement(control);
        }

        public void ClearHighlight()
        {
            _highlightHelper.ClearAll();
        }

        #endregion
    }
}

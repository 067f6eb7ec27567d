/*
 * Window for a production building. Four copies of a template cycle control show production
 * cycles, a friend scroller shows friend slots, and a frame label shows free skips. On each
 * building change, the cycle to display in each control is chosen from indexes derived from the
 * building. The friend panel, the skip label and the next-level preview are then refreshed.
 * Hovering the upgrade button sets a flag that makes every cycle control show its next-level
 * state. It also highlights a friend slot when the upgrade would open one.
 */
using System.Collections.Generic;
using FlashView.Controls;
using FlashView.Controls.Bath;
using FlashView.DragNDrop;
using FlashView.Utils;
using FlashView.ViewEntities;
using Flash;
using ViewModel.Entities.BuildingPlans;
using ViewModel.Entities.Buildings;
using ViewModel.Models;
using ViewModel.Utils;

namespace FlashView.Windows
{
	class ProductionWindow : BaseBuildingWindow<ProductionBuilding>
	{
		private readonly EventsViewModel _events;

		[Bind("bathItem_mc")]
		private readonly ProductionCycleControl _productionItem = new ProductionCycleControl();

		[Bind("list_mc")]
		private readonly FriendItemsScroller _friendsItemsScroller;

		[Bind("skips_mc")]
		private readonly FrameText _skips = new FrameText();

		[Bind("buy_btn")]
		private readonly Flash.Controls.Button _buyBtn = new Flash.Controls.Button();

		private readonly List<ProductionCycleControl> _productionItems = new List<ProductionCycleControl>();

		private bool _isUpgradeBtnOver;

		public ProductionWindow(BuildingsViewModel buildingsViewModel, LordViewModel lordViewModel, FriendsViewModel friendsViewModel
			, EventsViewModel events, ICursorDescriptorFabric cursorManager) : base(buildingsViewModel, lordViewModel, true)
		{
			_events = events;
			_friendsItemsScroller = new FriendItemsScroller(lordViewModel, friendsViewModel, cursorManager);
		}


		public override PanelState PanelState
		{
			get { return PanelState.FriendsPanelDragAndDropState; }
		}

		public override MainPanelType PanelToOpen
		{
			get { return MainPanelType.Friends; }
		}

		public IDropHighlight HighLight
		{
			get { return _friendsItemsScroller; }
		}

		#region Init

		protected override void Init()
		{
			base.Init();
			// Copies are placed right to left, starting three widths past the template. With
			// template X = 10 and width 50, the copies go to 160, 110, 60 and 10.
			float x = _productionItem.X + 3 * _productionItem.GetWidth();
			for(int i = 0; i < 4; ++i)
			{
				var item = Instantiate(_productionItem);
				item.X = x;
				item.SetModels(LordViewModel, _events);
				item.ScrollerWithStatusLine = _friendsItemsScroller;
				item.CloseActionIfCantBeHurryUp = Close;
				// Inserting at the front reverses the creation order, so the list runs left to
				// right.
				_productionItems.Insert(0, item);
				x -= _productionItem.GetWidth();
			}
			// Only the copies are used; the template itself is hidden.
			_productionItem.Visible = false;

			_skips.Visible = false;
			_skips.FrameTextMode = FrameTextMode.KeepMinWidth;
		}

		#endregion

		public override void OnClosed()
		{
			// The friend scroller's highlight and cursor are released before the base close logic
			// runs.
			_friendsItemsScroller.StopTutorialHighlight();
			_friendsItemsScroller.FreeCursor();
			base.OnClosed();
		}

		protected override void OnBuildingChanged(ProductionBuilding building)
		{
			int i = 0;
			foreach(int n in GetIndexes(building))
			{
				int maxIndex = System.Math.Min(building.ProductionCycles.Count, _productionItems.Count);
				// Each index is clamped between 0 and maxIndex, the smaller of the cycle count and
				// the control count. For example, n = -1 becomes 0.
				int index = System.Math.Min(System.Math.Max(n, 0), maxIndex);
				// Stops once every control has been filled.
				if(i >= _productionItems.Count)
				{
					return;
				}
				_productionItems[i].Building = building;
				// A control is marked active when its cycle is the building's ActiveCycle.
				_productionItems[i].UpdateVisual(building.ProductionCycles[index], building.ActiveCycle == building.ProductionCycles[index], isEnoughConditions: true);
				i++;
			}
			_friendsItemsScroller.Building = building;
			_friendsItemsScroller.UpdatePanel(building.MaxFriends, BuildingsViewModel.ActiveBuilding.FriendsInBuilding, building.IsWorking, Visible);
			UpdateSkipVisual(building);
			UpdateNextLevelVisual();
		}

		private void UpdateSkipVisual(ProductionBuilding building)
		{
			int freeSkips = LordViewModel.FreeSkipsInfo.GetFreeSkips(building.BuildingPlan);
			if(freeSkips > 0)
			{
				_skips.Visible = true;
			}
			else
			{
				_skips.Visible = false;
			}
			string text = string.Format(UILocalization.TextResources.FreeSkipTitleText, freeSkips);
			_skips.SetText(text);
			// Set after SetText so the new label width is used. The label sits right-aligned just
			// left of the buy button. For example, Width 600, a 100-wide button and a 120-wide
			// label give X = 380.
			_skips.X = Width - _buyBtn.Width - _skips.Width;
		}

		protected override void OnBuildingProcessChanged(ProductionBuilding building)
		{
			for(int i = 0; i < building.ProductionCycles.Count; ++i)
			{
				_productionItems[i].UpdateTime();
			}
		}

		private static IEnumerable<int> GetIndexes(ProductionBuilding building)
		{
			// Each yielded value XORs one 4-bit group of mdIndex with one 4-bit group of uiIndex,
			// so every result is in 0..15. The mdIndex groups go from the lowest bits upward, and
			// the uiIndex groups go from the highest bits downward. The uint cast makes the shift
			// of the top four bits non-negative.
			yield return (building.mdIndex & 15) ^ (int)((uint)(building.uiIndex & -268435456) >> 28);
			yield return ((building.mdIndex & 240) >> 4) ^ ((building.uiIndex & 251658240) >> 24);
			yield return ((building.mdIndex & 3840) >> 8) ^ ((building.uiIndex & 15728640) >> 20);
			yield return ((building.mdIndex & 61440) >> 12) ^ ((building.uiIndex & 983040) >> 16);
		}

		public TutorialHighlightHelper.HighlightDescriptor HighLightFriendSlot()
		{
			return _friendsItemsScroller.StartTutorialHighlight();
		}

		protected override void OnUpgradeBtnOver(bool isOver)
		{
			// The flag is stored so later building changes keep the same preview.
			_isUpgradeBtnOver = isOver;
			UpdateNextLevelVisual();
		}

		private void UpdateNextLevelVisual()
		{
			foreach(ProductionCycleControl item in _productionItems)
			{
				item.ShowNextLevelState(_isUpgradeBtnOver);
			}
			var productionBuilding = BuildingsViewModel.ActiveBuilding as ProductionBuilding;
			// A slot is highlighted only when three conditions hold: the active building is a
			// ProductionBuilding, its upgrade opens a new slot, and the upgrade button is hovered.
			_friendsItemsScroller.HighlightSlotThatWillBeOpened(productionBuilding != null && productionBuilding.NewSlotWillBeOpenedWithUpgrade && _isUpgradeBtnOver);
		}
	}
}

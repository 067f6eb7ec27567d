/*
 * Shows the friend players placed in a production building and lets the user add or remove them by
 * drag-and-drop, by clicking slots, or with the fill and unfill buttons. Button and slot clicks do
 * not change the building directly. They dispatch DropFriendToBuildingEvent or
 * DropFriendFromBuildingEvent for handlers to apply. Drops are handed to the dragged object
 * together with a drop context that names this panel and the building. UpdateVisibilityScroller
 * runs again whenever the friends collection or a player changes. It rebuilds the candidate query
 * that filling, best-friend choice and HasSuitableItems read, and it sets the buttons' visibility
 * and enablement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FlashView.DragNDrop;
using FlashView.Events;
using Flash;
using Flash.Controls;
using CydeRa;
using UILocalization;
using ViewModel;
using ViewModel.Entities;
using ViewModel.Entities.BuildingPlans;
using ViewModel.Entities.Buildings;
using ViewModel.Models;
using ViewModel.Utils;

namespace FlashView.Controls.Bath
{
    internal class FriendItemsScroller : BuildingItemPanel<BuildingFriendControl, Player>, IForceEventDispathcer
    {
        /// <summary>
        /// Gives the fraction and user id that the candidate filter compares each friend against.
        /// </summary>
        private readonly LordViewModel _lordViewModel;
        /// <summary>
        /// Is both the source of fill candidates and the origin of the change events that trigger a
        /// refresh.
        /// </summary>
        private readonly FriendsViewModel _friendsViewModel;
        private readonly ICursorDescriptorFabric _cursorManager;

        /// <summary>
        /// These three bound clips are hidden in Init; _friendIcon is also passed to
        /// InitVisualItems.
        /// </summary>
        [Bind("hero_mc")] private readonly Control _heroIcon = new Control();
        [Bind("crystal_mc")] private readonly Control _crystalIcon = new Control();

        [Bind("avatar_mc")] private readonly BuildingFriendControl _friendIcon = new BuildingFriendControl();

        /// <summary>
        /// This is a deferred LINQ query, so it is re-evaluated each time it is enumerated and
        /// reflects the current friend and building state. It stays null until
        /// UpdateVisibilityScroller runs with a building set.
        /// </summary>
        private IEnumerable<Friend> _friendsFiltered;

        public FriendItemsScroller(LordViewModel lordViewModel, FriendsViewModel friendsViewModel,
                                   ICursorDescriptorFabric cursorManager)
        {
            _lordViewModel = lordViewModel;
            _friendsViewModel = friendsViewModel;
            _cursorManager = cursorManager;
            // Any friend list or player change can alter who qualifies as a candidate, so the
            // filter and the buttons are recomputed.
            _friendsViewModel.CollectionChanged += (o, args) => UpdateVisibilityScroller();
            _friendsViewModel.PlayerUpdated += o => UpdateVisibilityScroller();
        }

        protected override bool CanBeSmartFilled
        {
            get { return true; }
        }

        protected override void Init()
        {
            base.Init();
            _friendIcon.Visible = false;
            _crystalIcon.Visible = false;
            _heroIcon.Visible = false;
            this.AddEventListener<DropEvent>(OnDrop);
            InitVisualItems(_friendIcon);
            DnDController.DropFriendHightlight = this;
        }

        protected override void BtnUnFillOnClick()
        {
            if (Building == null)
                return;
            // The list is copied first so that changes to FriendsInBuilding made while the events
            // are handled cannot disturb the loop.
            var friends = Building.FriendsInBuilding.ToList();
            foreach (var hero in friends)
                this.DispatchEvent(new DropFriendFromBuildingEvent(Building, hero));
        }

        protected override void BtnFillOnClick()
        {
            // This is the number of free slots; for example, 4 allowed minus 1 placed gives 3
            // friends to request. Zero yields no events.
            var needFriendCount = MaxLogicItemsCount - CurrentLogicItemCount;
            foreach (var friend in GetBestFriends(needFriendCount))
                this.DispatchEvent(new DropFriendToBuildingEvent(Building, friend));
        }

        private void OnDrop(DropEvent obj)
        {
            // Drops are ignored unless a drag is active. After delegating, the drag is always
            // ended.
            if (!DnDController.IsDragging)
                return;
            DnDController.DragObject.DropTo(new FriendBuildingPanelDropContext(this, Building));
            DnDController.EndDrag();
        }

        protected override void SetupVisualItem(BuildingFriendControl visualItem)
        {
            visualItem.FriendClicked += OnFriendItemClick;
            visualItem.SetCursorFabric(_cursorManager);
        }

        private void OnFriendItemClick(Player friend)
        {
            // Slots cannot be changed while the building is working. A null friend means an empty
            // slot was clicked, so the best candidate is inserted; otherwise the clicked friend is
            // removed.
            if (Building.WorkingState == WorkingState.Working)
                return;
            if (friend == null)
            {
                var maxLevelFriend = GetBestFriend();
                if (maxLevelFriend != null)
                {
                    this.DispatchEvent(new DropFriendToBuildingEvent(Building, maxLevelFriend));
                }
                else
                {
                    CLI.Debug("No friend to insert");
                }
                return;
            }
            this.DispatchEvent(new DropFriendFromBuildingEvent(Building, friend));
        }

        private Player GetBestFriend()
        {
            if (Building == null || _friendsFiltered == null)
                return null;
            return GetBestFriends(1).FirstOrDefault();
        }

        /// <summary>
        /// Returns null when there is no building or no filter yet. A ProductionBuildingPlan whose
        /// IsFriendAddBustByLevel is false takes the lowest levels first; any other plan takes the
        /// highest. For example, with levels 3, 7 and 5 and a count of 2, the result is 7, 5 or 3,
        /// 5.
        /// </summary>
        private IEnumerable<Friend> GetBestFriends(int count)
        {
            if (Building == null || _friendsFiltered == null)
                return null;
            ProductionBuildingPlan productionBuildingPlan = Building.BuildingPlan as ProductionBuildingPlan;
            if (productionBuildingPlan != null && !productionBuildingPlan.IsFriendAddBustByLevel)
            {
                return _friendsFiltered.OrderBy(f => f.Level).Take(count);
            }
            return _friendsFiltered.OrderByDescending(f => f.Level).Take(count);
        }

        protected override void SetStatusTextForSlot(BuildingFriendControl friendControl)
        {
            // Checks run in priority order: a locked slot first, then a working building, then
            // whether the slot is empty or occupied.
            if (!friendControl.IsSlotOpened)
            {
                StatusText = TextResources.BuildingItemScrollerStatusTextUpgradeBuilding;
                return;
            }
            if (IsWorking)
            {
                StatusText = TextResources.BuildingFriendItemScrollerStatusTextWhaitEndOfWork;
                return;
            }
            StatusText = friendControl.IsSlotEmpty()
                             ? TextResources.BuildingFriendItemScrollerStatusTextPutFriendHere
                             : TextResources.BuildingFriendItemScrollerStatusTextTakeFriendFromHere;
        }

        protected override void UnFillStatusLine()
        {
            if (IsWorking)
            {
                StatusText = TextResources.BuildingFriendItemScrollerStatusTextWhaitEndOfWork;
                return;
            }
            StatusText = TextResources.UnFillButtonStatusText;
        }

        protected override void FillStatusLine()
        {
            // A building that allows no items reports its slots as locked before any other state
            // is checked.
            if (!IsSlotsUnlocked)  
            {
                StatusText = TextResources.FillButtonLockedStatusText;
                return;
            }
            if (IsWorking)
            {
                StatusText = TextResources.BuildingFriendItemScrollerStatusTextWhaitEndOfWork;
                return;
            }
            if (HasSuitableItems)
            {
                StatusText = TextResources.FillButtonStatusText;
                return;
            }
            StatusText = TextResources.FillButttonNoFriendsStatusText;
        }

        protected override void UpdateVisibilityScroller()
        {
            if (Building == null)
                return;
            // A friend qualifies only if they share the lord's fraction, are not working, are a
            // good worker, are not the lord, and are not already in this building.
            _friendsFiltered =
                _friendsViewModel.Where(
                    friend =>
                    friend.Fraction == _lordViewModel.Fraction && !friend.IsWorking && friend.IsGoodWorker &&
                    friend.UserId != _lordViewModel.UserId && !Building.FriendsInBuilding.Contains(friend));
            // With locked slots, Fill is shown but disabled. Example with slots unlocked, free and
            // filled slots present, and no candidates: Fill is hidden and Unfill is shown.
            BtnFill.Visible = !IsSlotsUnlocked || (HasFreeSlots && (HasSuitableItems || !HasSettedSlots));
            BtnUnFill.Visible = HasSettedSlots && (!HasFreeSlots || !HasSuitableItems);
            BtnFill.Enabled = !IsWorking && HasSuitableItems && IsSlotsUnlocked;
            BtnUnFill.Enabled = !IsWorking;
        }

        private bool IsSlotsUnlocked
        {
            get { return MaxLogicItemsCount > 0; }
        }
        
        protected override bool HasSuitableItems
        {
            get { return _friendsFiltered != null && _friendsFiltered.Any(); }
        }

        /// <summary>
        /// The building change is detected before Building is overwritten, so SetPlayer can tell a
        /// building switch from a plain content update. A hovered slot gets its hint refreshed to
        /// match its new contents.
        /// </summary>
        protected override void SetItem(BuildingFriendControl visualItem, Player logicItem, bool isBuildingVisible)
        {
            var isBuildingChanged = visualItem.Building != Building;
            visualItem.Building = Building;
            visualItem.SetPlayer(logicItem, isBuildingChanged);
            if (visualItem.IsMouseOver())
            {
                SetStatusTextForSlot(visualItem);
            }
        }

        /// <summary>
        /// Lets callers that hold only the IForceEventDispathcer interface dispatch events from
        /// this panel.
        /// </summary>
        public void ForceDispatchEvent<T>(T evt) where T : Event
        {
            this.DispatchEvent(evt);
        }

        public void FreeCursor()
        {
            foreach (var buildingFriend in VisualItems)
            {
                buildingFriend.FreeCursor();
            }
        }
    }
}

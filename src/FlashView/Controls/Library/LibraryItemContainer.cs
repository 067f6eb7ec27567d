/*
 * Shows a library of talents as a grid of slots. Talents that share a GroupIndex are grouped into
 * one pooled LibrarySlot, and layout is deferred to the next Render. Changes to the public Talents
 * list, and each talent's own Changed event, add, remove or regroup slots and set a dirty flag. On
 * the next Render, ArrangeItems sorts the slots, gives each a grid position and resizes the
 * backing shape. Only slots near the mask's visible band get a pooled visual item. Tutorial
 * highlights and the overtip state are reapplied to those visual items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Flash;
using Flash.Controls;
using Flash.Utils;
using EventHelper = Flash.Utils.EventHelper;
using FlashView.Utils;
using CydeRa;
using ViewModel.Entities;
using ViewModel.Utils;

namespace FlashView.Controls.Library
{
    /// <summary>
    ///     Represents container where items can be arranged
    /// </summary>
    /// <typeparam name="T"></typeparam>
    internal class LibraryItemContainer<T> : Control, IForceEventDispathcer
        where T : LibraryItem, new()
    {
        #region Constants and Fields

        /// <summary>
        /// Duration passed to the fade and move tweens in UpdateVisual; the non-animated path uses
        /// 0 instead.
        /// </summary>
        private const float DURATION = 0.3f;

        /// <summary>
        /// Visual items are built from the bound template by OnInstantiateItem and exist only for
        /// slots that pass IsVisibleSlot.
        /// </summary>
        private readonly ObjectPool<T> _viewItemsPool;
        /// <summary>
        /// Slot data pool. Its active items are exactly the slots in _itemsByGroupingId, one per
        /// grouping key that has at least one talent.
        /// </summary>
        private readonly ObjectPool<LibrarySlot> _dataPool;
        private Shape _sizeShape;
        /// <summary>
        /// Set whenever a slot is created, released or rekeyed; OnRender consumes it so that many
        /// changes in one frame cause a single arrangement.
        /// </summary>
        private bool _needUpdate;
        /// <summary>
        /// Makes the next deferred arrangement in OnRender run without animation; ArrangeItems
        /// clears it after any arrangement.
        /// </summary>
        private bool _skipNextAnimation;
        private OvertipState _overtipState;
        /// <summary>
        /// Last Y seen in OnRender; a different Y (for example after scrolling) forces a
        /// non-animated re-layout so the set of visible slots is recomputed.
        /// </summary>
        private float _oldY;

        /// <summary>
        /// Number of columns; the public constructor passes 4. ArrangeItems and RecalcSize both
        /// depend on it.
        /// </summary>
        protected readonly int ItemsInRow;

        #endregion

        public LibraryItemContainer()
            : this(4)
        {
        }

        #region Constructors

        /// <summary>
        /// Subscribes to list changes and Render here, so talents added before Init are still
        /// grouped; their layout waits for a Render.
        /// </summary>
        protected LibraryItemContainer(int itemsInRow)
        {
            _viewItemsPool = new ObjectPool<T>(OnInstantiateItem);
            _dataPool = new ObjectPool<LibrarySlot>(() => new LibrarySlot());
            ItemsInRow = itemsInRow;
            Talents = new NotifiesList<Talent>();
            Talents.ListChanged += OnTalentListChanged;
            Render += OnRender;
        }

        #endregion

        #region Properties

        protected IEnumerable<T> VisualItems
        {
            get { return _viewItemsPool.ActiveItems; }
        }

        public NotifiesList<Talent> Talents { get; private set; }

        public float ItemHeight
        {
            get { return _itemTemplate.Height; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Hides the bound template, which stays in use as the layout reference for margins and
        /// item size.
        /// </summary>
        protected override void Init()
        {
            base.Init();
            _itemTemplate.Visible = false;
            // The first child whose display object is a Shape becomes the size shape that
            // RecalcSize stretches; if none is found, resizing is skipped.
            var sizeChild = Children.FirstOrDefault(x => x.DisplayObject is Shape);
            if (sizeChild != null)
            {
                _sizeShape = sizeChild.DisplayObject as Shape;
            }
            _oldY = Y;
        }

        protected virtual T OnInstantiateItem()
        {
            return DisplayObject.Instantiate(_itemTemplate);
        }

        #region IForceEventDispathcer Members

        public void ForceDispatchEvent<TE>(TE evt)
            where TE : Event
        {
            DispatchEvent(evt);
        }

        #endregion

        #endregion

        #region Handlers

        /// <summary>
        /// The template's X and Y are used as the horizontal and vertical margins on each side of
        /// every grid cell, and its Width and Height as the cell size.
        /// </summary>
        [Bind("libraryItem")]
        private readonly T _itemTemplate = new T();

        private readonly TutorialHighlightHelper _tutorialHighlighter = new TutorialHighlightHelper();
        private readonly List<Talent> _highlightedItems = new List<Talent>();

        /// <summary>
        /// Dictionary.Add throws on a duplicate key, so a slot is only added here after a lookup
        /// for its key has found nothing.
        /// </summary>
        private readonly Dictionary<GroupIndex, LibrarySlot> _itemsByGroupingId =
            new Dictionary<GroupIndex, LibrarySlot>();

        public void Highlight(List<Talent> itemType)
        {
            // Appends instead of replacing, so repeated calls accumulate until
            // ClearTutorialHighlight.
            _highlightedItems.AddRange(itemType);
            HighlightElements();
        }

        public void ClearTutorialHighlight()
        {
            _highlightedItems.Clear();
            _tutorialHighlighter.ClearAll();
        }

        /// <summary>
        /// Rebuilds all highlights from scratch. Only talents whose slot currently has a visual
        /// item can be highlighted.
        /// </summary>
        private void HighlightElements()
        {
            _tutorialHighlighter.ClearAll();
            foreach (var i in _highlightedItems)
            {
                // Copied to a local so that the lambda captures this iteration's talent.
                var talent = i;
                var item = VisualItems.FirstOrDefault(l => l.Data.Talents.Contains(talent));
                if (item != null)
                {
                    _tutorialHighlighter.HighlightElement(item);
                }
            }
        }

        public void ShowAlwaysTalentsOvertips(OvertipState overtipState)
        {
            // Stored so that visual items created later in UpdateVisual start with the same state.
            _overtipState = overtipState;
            foreach (var item in VisualItems)
            {
                item.OvertipState = _overtipState;
            }
        }

        public void SkipNextAnimation()
        {
            _skipNextAnimation = true;
        }

        private void OnTalentListChanged(object sender, NotifiesListChangedArgs<Talent> e)
        {
            switch (e.ListChangedType)
            {
                // A Reset is handled as an addition of e.Items, and Cleaned as a removal of
                // e.Items.
                case NotifiesListChangedType.Reset:
                case NotifiesListChangedType.ItemsAdded:
                    foreach (var item in e.Items)
                    {
                        AddTalent(item);
                    }
                    break;
                case NotifiesListChangedType.ItemAdded:
                    AddTalent(e.Item);
                    break;
                case NotifiesListChangedType.ItemsRemoved:
                case NotifiesListChangedType.Cleaned:
                    foreach (var item in e.Items)
                    {
                        RemoveTalent(item);
                    }
                    break;
                case NotifiesListChangedType.ItemChanged:
                    // Removing and re-adding lets the talent move to a different slot if its
                    // grouping key changed.
                    RemoveTalent(e.Item);
                    AddTalent(e.Item);
                    break;
            }

            HighlightElements();
        }

        /// <summary>
        /// Subscribed to each talent's Changed event in AddTalent and unsubscribed in RemoveTalent.
        /// </summary>
        private void OnTalentUpdated(Talent talent)
        {
            UpdateTalent(talent);
            HighlightElements();
        }

        private void OnRender(object sender, Event e)
        {
            if (_needUpdate)
            {
                // Both branches can run in the same Render; the second one then repositions
                // everything without animation.
                ArrangeItems(!_skipNextAnimation);
                _needUpdate = false;
            }

            if (_oldY != Y)
            {
                ArrangeItems(false);
                _oldY = Y;
            }
        }

        private void AddTalent(Talent talent)
        {
            var foundData = FindItemByTalentGroupId(talent);
            AddTalent(talent, foundData);
        }

        /// <summary>
        /// A slot taken from the pool is always empty, because RemoveTalent releases a slot only
        /// once its talent count reaches zero.
        /// </summary>
        private void AddTalent(Talent talent, LibrarySlot item)
        {
            if (item == null)
            {
                item = _dataPool.GetNew();
                item.GroupingIndex = GroupIndex.Create(talent);
                _itemsByGroupingId.Add(item.GroupingIndex, item);
                _needUpdate = true;
            }

            item.AddTalent(talent);
            // Subscribes once per add, so each add needs a matching RemoveTalent to balance the
            // handler.
            talent.Changed += OnTalentUpdated;
        }

        private void RemoveTalent(Talent talent)
        {
            var foundData = FindItemByTalentReference(talent);
            RemoveTalent(talent, foundData);
        }

        private void RemoveTalent(Talent talent, LibrarySlot item)
        {
            // Unsubscribes before checking that a slot was found, so the handler is detached even
            // when no slot holds the talent.
            talent.Changed -= OnTalentUpdated;
            if (CLI.Assert(item != null, "Cant remove unexisting talent"))
            {
                return;
            }

            item.RemoveTalent(talent);

            // An empty slot is dropped from the dictionary and returned to the pool, which keeps
            // both collections in step.
            if (item.TalentsCount == 0)
            {
                _itemsByGroupingId.Remove(item.GroupingIndex);
                _dataPool.ReleaseObject(item);
                _needUpdate = true;
            }
        }

        private void UpdateTalent(Talent talent)
        {
            // oldItem is the slot that currently holds the talent. newItem is the slot for the
            // talent's current grouping key, or null if that key has no slot yet.
            var oldItem = FindItemByTalentReference(talent);
            var newItem = FindItemByTalentGroupId(talent);

            if (CLI.Assert(oldItem != null, "Cant update unexisting talent"))
            {
                return;
            }

            if (newItem == oldItem)
            {
                return;
            }

            // A talent alone in its slot that moves to an unused key keeps the same slot, rekeyed
            // in place. For example, if slot A holds only t1 and t1's key changes to a new G2, A
            // becomes G2. If A also held t2, t1 would be removed from A and a new slot created for
            // G2.
            if (newItem == null && oldItem.TalentsCount == 1)
            {
                _itemsByGroupingId.Remove(oldItem.GroupingIndex);
                oldItem.GroupingIndex = GroupIndex.Create(talent);
                _itemsByGroupingId.Add(oldItem.GroupingIndex, oldItem);
                _needUpdate = true;
                return;
            }

            // RemoveTalent detaches OnTalentUpdated and AddTalent attaches it again, so the talent
            // keeps one subscription.
            RemoveTalent(talent, oldItem);
            AddTalent(talent, newItem);
        }

        /// <summary>
        /// Looks up by a freshly created GroupIndex, so this relies on GroupIndex equality matching
        /// the stored keys.
        /// </summary>
        private LibrarySlot FindItemByTalentGroupId(Talent talent)
        {
            if (talent == null)
            {
                return null;
            }
            var index = GroupIndex.Create(talent);
            LibrarySlot foundData = null;
            _itemsByGroupingId.TryGetValue(index, out foundData);
            return foundData;
        }

        /// <summary>
        /// Linear search over the active slots by talent reference; it still works after the
        /// talent's grouping key has changed.
        /// </summary>
        private LibrarySlot FindItemByTalentReference(Talent talent)
        {
            return _dataPool.ActiveItems.FirstOrDefault(item => item.Talents.Contains(talent));
        }

        /// <summary>
        /// Positions are laid out in row-major order after sorting. The horizontal step is xOffset
        /// + width + xOffset. For example, with xOffset 5, width 100 and 4 per row, x runs 5, 115,
        /// 225, 335, then reaches 445, which is at least 440, so it wraps to the next row.
        /// </summary>
        private void ArrangeItems(bool animate)
        {
            float xOffset = _itemTemplate.X;
            float yOffset = _itemTemplate.Y;
            float itemWidth = _itemTemplate.Width;
            float itemHeight = _itemTemplate.Height;
            float x = xOffset;
            float y = yOffset;
            // Positions follow the sort order from CompareItems, which subclasses may override.
            _dataPool.SortActiveItems(CompareItems);

            foreach (var item in _dataPool.ActiveItems)
            {
                item.X = x;
                item.Y = y;

                x += xOffset + itemWidth + xOffset;

                if (x >= (xOffset + itemWidth + xOffset) * ItemsInRow)
                {
                    x = xOffset;
                    // The vertical step mirrors the horizontal one. With yOffset 5 and height 100,
                    // rows start at y 5, 115, 225.
                    y += yOffset + itemHeight + yOffset;
                }
            }

            // Cleared whether or not this pass animated, so a skip request affects only one
            // arrangement.
            if (_skipNextAnimation)
            {
                _skipNextAnimation = false;
            }
            // Visuals are updated from the new slot positions before the size is recalculated and
            // the subclass hook runs.
            UpdateVisual(animate);
            RecalcSize();
            UpdateLevelAddingTalents();
        }

        /// <summary>
        /// Empty virtual hook, called at the end of every arrangement.
        /// </summary>
        public virtual void UpdateLevelAddingTalents()
        {
        }

        private void RecalcSize()
        {
            var itemsPositionY = _itemTemplate.Y;
            var itemHeight = _itemTemplate.Height;
            // Example: 9 slots with 4 per row give ceil(2.25) = 3 rows; with height 100 and
            // template Y 5, height = 300 + 5 * 4 = 320.
            var rows = (int) Math.Ceiling((float) _dataPool.ActiveItemsCount/ItemsInRow);
            var height = itemHeight*rows + itemsPositionY*(rows + 1);

            // A. set height of size rect to contain all items
            if (_sizeShape != null)
            {
                _sizeShape.Y = itemsPositionY;
                // Never smaller than the mask, so the size shape always fills at least the visible
                // area.
                _sizeShape.Height = height > Mask.Height ? height : Mask.Height;
            }
            UpdateLocalBounds(false);
        }


        private void UpdateVisual(bool animate)
        {
            // Only slots within the extended visible band get visual items; the others have their
            // items released.
            var visibleSlots = _dataPool.ActiveItems.Where(IsVisibleSlot).ToList();

            // Releases visual items whose slot is no longer visible, and keeps the rest so they
            // can move instead of being recreated.
            _viewItemsPool.ClearAllActiveItems(RemoveVisualItem, x => !visibleSlots.Contains(x.Data));

            // Runs once, on the first MoveTo callback that fires, and then nulls itself so later
            // callbacks skip it.
            Action updateAction = () => UpdateLocalBounds(false);

            foreach (var slot in visibleSlots)
            {
                var visualItem = _viewItemsPool.ActiveItems.FirstOrDefault(x => x.Data == slot);
                if (visualItem == null)
                {
                    visualItem = _viewItemsPool.GetNew();
                    visualItem.Visible = true;
                    visualItem.Data = slot;
                    visualItem.OvertipState = _overtipState;
                    // New items start transparent and fade in over DURATION, whether or not the
                    // layout is animated.
                    visualItem.Alpha = 0;
                    visualItem.Fade(DURATION, 1);
                }

                if (animate)
                {
                    visualItem.MoveTo(DURATION, slot.X, slot.Y, i =>
                        {
                            if (updateAction != null)
                            {
                                updateAction();
                                updateAction = null;
                            }
                        });
                }
                else
                {
                    // Non-animated path: alpha and position are set directly, and zero-duration
                    // Fade and MoveTo calls target the same values.
                    visualItem.Alpha = 1;
                    visualItem.X = slot.X;
                    visualItem.Y = slot.Y;
                    visualItem.Fade(0, 1);
                    visualItem.MoveTo(0, slot.X, slot.Y);
                }
            }
        }

        private bool IsVisibleSlot(LibrarySlot slot)
        {
            // Visibility is tested at the slot's center point.
            return IsVisiblePoint(slot.X + _itemTemplate.Width / 2f, slot.Y + _itemTemplate.Height / 2f);
        }

        private bool IsVisiblePoint(float x, float y)
        {
            // Converts the point into the mask's local space. Only y is tested, against the mask
            // bounds widened by three item heights on each side. For example, with a mask from 0
            // to 400 and item height 100, any y from -300 to 700 counts as visible.
            var global = LocalToGlobal(new UnityEngine.Vector3(x, y));
            var local = Mask.GlobalToLocal(global);
            var up = Mask.LocalBounds.LeftTop.y - _itemTemplate.Height*3f;
            var down = Mask.LocalBounds.RightBottom.y + _itemTemplate.Height*3f;
            return local.y >= up && local.y <= down;
        }

        /// <summary>
        /// Resets data, visibility and position before pooling, so a reused item starts without a
        /// stale slot.
        /// </summary>
        private void RemoveVisualItem(T item)
        {
            item.Data = null;
            item.Visible = false;
            item.X = 0;
            item.Y = 0;
            _viewItemsPool.ReleaseObject(item);
        }

        protected virtual int CompareItems(LibrarySlot first, LibrarySlot second)
        {
            // Default order is by GroupIndex.
            return first.GroupingIndex.CompareTo(second.GroupingIndex);
        }

        #endregion
    }

    /// <summary>
    /// One grid cell holding every talent that shares a grouping key, plus the position assigned by
    /// ArrangeItems. Updated fires when the key changes and on every add, remove or clear.
    /// </summary>
    internal class LibrarySlot
    {
        #region Constants and Fields

        private GroupIndex _groupingIndex;
        private readonly List<Talent> _talents = new List<Talent>();

        #endregion

        #region Constructors

        #endregion

        #region Events

        public event Action<LibrarySlot> Updated;

        #endregion

        #region Properties

        public float X { get; set; }
        public float Y { get; set; }

        public GroupIndex GroupingIndex
        {
            get { return _groupingIndex; }
            set
            {
                _groupingIndex = value;
                EventHelper.Invoke(Updated, this);
            }
        }

        public UnityEngine.Vector2 Postition { get; set; }

        public IEnumerable<Talent> Talents
        {
            get { return _talents; }
        }

        public int TalentsCount
        {
            get { return _talents.Count; }
        }

        #endregion

        #region Methods

        public void AddTalent(Talent talent)
        {
            if (CLI.Assert(talent != null, "Can't add null talent to slot"))
            {
                return;
            }
            // The list does not reject duplicates, so the same talent can be added twice.
            _talents.Add(talent);
            EventHelper.Invoke(Updated, this);
        }

        public void RemoveTalent(Talent talent)
        {
            // List.Remove drops only the first occurrence and does nothing if the talent is
            // absent, but Updated still fires.
            _talents.Remove(talent);
            EventHelper.Invoke(Updated, this);
        }

        public void ClearTalents()
        {
            _talents.Clear();
            EventHelper.Invoke(Updated, this);
        }

        #endregion
    }
}

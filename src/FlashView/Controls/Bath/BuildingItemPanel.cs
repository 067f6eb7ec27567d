/*
 * Base panel for a building's slot scroller. It keeps a list of logic items and shows a window of
 * four of them in visual slots cloned from one template, and the left and right buttons move that
 * window one item at a time. Subclasses supply how a visual slot shows an item and its status
 * text, and UpdatePanel feeds in new items and state and then redraws. The panel also drives a
 * counted background glow, slot hover and tutorial highlights, and optional fill and unfill
 * buttons whose behaviour subclasses provide.
 */
using FlashView.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using ViewModel.Entities.Buildings;
using Flash;
using Flash.Controls;
using UnityEngine;
using Color = UnityEngine.Color;
using FlashView.Animations;
using FlashView.DragNDrop;
using ViewModel.Entities;
using UILocalization;

namespace FlashView.Controls.Bath
{
    internal abstract class BuildingItemPanel<TVisualType, TLogicType> : Control, IScrollerWithStatusLine, IDropHighlight
        where TVisualType : BuildingPanelVisualClass, new() where TLogicType : class
    {
        protected const string HeroBind = "hero_mc";
        protected const string CrystalBind = "crystal_mc";
        protected const string FriendBind = "avatar_mc";

        private const int IconCount = 4;
        private const int VisibleItemsCount = 4;
        private const float Duration = 0.5f;

        private readonly AnimationContext _selectionContext = new AnimationContext();

        protected readonly List<TVisualType> VisualItems = new List<TVisualType>();
        private readonly List<TLogicType> _logicItems = new List<TLogicType>();

        [Bind("fill_btn")]
        protected readonly Button BtnFill = new Button();

        [Bind("unfill_btn")]
        protected readonly Button BtnUnFill = new Button();

        [Bind("PageList_L")]
        private readonly Button _btnScrollLeft = new Button();

        [Bind("PageList_R")]
        private readonly Button _btnScrollRight = new Button();

        [Bind("status")]
        private readonly TextField _txtStatus = new TextField();

        [Bind("bathPanelGlow_mc")]
        private readonly Control _backGlow = new Control();

        [Bind("bookButton_mc")]
        protected readonly global::Controls.Transmutation.WrappedTextButton BookButton = new global::Controls.Transmutation.WrappedTextButton();

        private readonly TutorialHighlightHelper _highlightHelper = new TutorialHighlightHelper();

        private int _firstVisibleIdx;
        /// <summary>
        /// Number of slots the building allows; slots at indexes below it are drawn as opened even
        /// when empty.
        /// </summary>
        protected int MaxLogicItemsCount;
        private int _hightLightCounter;
        private bool _isBuildingVisible;
        protected bool IsWorking { get; private set; }
        protected int CurrentLogicItemCount
        {
            get { return _logicItems.Count; }
        }

        public ProcessBuilding Building
        {
            get;
            set;
        }

        protected string StatusText
        {
            get { return _txtStatus.Text; }
            set { _txtStatus.SetFormatedText(value); }
        }

        protected virtual bool CanBeSmartFilled
        {
            get { return false; }
        }

        /// <summary>
        /// Must run before UpdatePanel or any scroll, since UpdateVisibility indexes up to four
        /// entries of VisualItems. The template is cloned four times and the copies are laid out
        /// left to right from the template's X, each one shifted by the width of the one before;
        /// the template is then hidden.
        /// </summary>
        protected void InitVisualItems(TVisualType template)
        {
            var x = template.X;
            for (var i = 0; i < IconCount; ++i)
            {
                var item = Instantiate(template);
                item.X = x;
                x += item.Width;
                item.Visible = true;

                SetupVisualItem(item);
                VisualItems.Add(item);

                var copyItem = item;
                // Hovering a slot shows that slot's status text in the panel's status field;
                // leaving the slot clears it.
                item.ShowStatusLine += () => SetStatusTextForSlot(copyItem);
                item.RemoveStatusLine += () => StatusText = string.Empty;
            }

            template.Visible = false;
        }

        protected override void Init()
        {
            base.Init();
            BookButton.Visible = false;

            _txtStatus.Text = string.Empty;

            _btnScrollLeft.Click += OnLeftClick;
            _btnScrollRight.Click += OnRightClick;
            _backGlow.Alpha = 0f;
            
            // The fill and unfill buttons are shown only for subclasses that allow smart filling;
            // their hover and click handlers below call virtual methods that do nothing by
            // default.
            BtnFill.Visible = BtnUnFill.Visible = CanBeSmartFilled;
            
            BtnFill.TooltipText = TextResources.FillButtonTooltip;
            BtnUnFill.TooltipText = TextResources.UnFillButtonTooltip;

            BtnFill.MouseOver += (o, e) => FillStatusLine();
            BtnFill.MouseOut += (o, e) => SetStatusLine(string.Empty);
            BtnUnFill.MouseOver += (o, e) => UnFillStatusLine();
            BtnUnFill.MouseOut += (o, e) => SetStatusLine(string.Empty);
            BtnFill.Click += (o, s) => BtnFillOnClick();
            BtnUnFill.Click += (o, s) => BtnUnFillOnClick();
        }

        protected virtual void BtnUnFillOnClick()
        {
            
        }

        protected virtual void BtnFillOnClick()
        {
            
        }

        protected virtual void FillStatusLine()
        {
            
        }

        protected virtual void UnFillStatusLine()
        {

        }

        /// <summary>
        /// Copies the items so that later changes to the passed sequence do not affect the panel,
        /// keeps the current scroll position, and redraws.
        /// </summary>
        public void UpdatePanel(
            int maxItems,
            IEnumerable<TLogicType> logicItems,
            bool isWorking,
            bool isBuildingVisible)
        {
            MaxLogicItemsCount = maxItems;
            IsWorking = isWorking;

            _logicItems.Clear();

            foreach (var item in logicItems)
            {
                _logicItems.Add(item);
            }

            _isBuildingVisible = isBuildingVisible;

            UpdateVisibility(isBuildingVisible);
        }

        protected abstract void SetupVisualItem(TVisualType visualItem);

        protected abstract void SetItem(TVisualType visualItem, TLogicType logicItem, bool isBuildingVisible);

        protected abstract void SetStatusTextForSlot(TVisualType itemControl);

        protected abstract void UpdateVisibilityScroller();

        public TutorialHighlightHelper.HighlightDescriptor StartTutorialHighlight()
        {
            // Highlights the first slot in view that is opened and empty; when there is none, it
            // returns null and highlights nothing.
            var visual = VisualItems.FirstOrDefault(x => x.IsSlotOpened && x.IsSlotEmpty());
            if (visual == null)
                return null;

            return _highlightHelper.HighlightElement(visual);
        }

        public void StopTutorialHighlight()
        {
            _highlightHelper.ClearAll();
        }

        private void OnRightClick(object sender, MouseEvent e)
        {
            _firstVisibleIdx += 1;
            // Clamped to the last item index, so the window can start no later than the last item.
            if (_firstVisibleIdx >= _logicItems.Count)
                _firstVisibleIdx = _logicItems.Count - 1;

            UpdateVisibility(_isBuildingVisible);
        }

        protected bool HasFreeSlots
        {
            get { return MaxLogicItemsCount > CurrentLogicItemCount; }
        }

        protected bool HasSettedSlots
        {
            get { return CurrentLogicItemCount > 0; }
        }

        protected virtual bool HasSuitableItems
        {
            get { return false; }
        }

        private void OnLeftClick(object sender, MouseEvent e)
        {
            _firstVisibleIdx -= 1;
            if (_firstVisibleIdx < 0)
                _firstVisibleIdx = 0;

            UpdateVisibility(_isBuildingVisible);
        }

        protected void UpdateVisibility(bool isBuildingVisible)
        {
            // Example: six items with _firstVisibleIdx 1 fill the four slots with items 1 to 4.
            var visibleItems = _logicItems.Skip(_firstVisibleIdx).Take(VisibleItemsCount);

            var i = 0;
            foreach (var visibleItem in visibleItems)
            {
                SetItem(VisualItems[i], visibleItem, isBuildingVisible);
                var visualItem = VisualItems[i];
                visualItem.Slot = i + _firstVisibleIdx;
                var vi = VisualItems[i];
                vi.SetupVisualState(true, IsWorking);
                ++i;
            }
            // Slots past the last item are emptied and numbered as if the list continued, and each
            // is opened only if its index is below MaxLogicItemsCount. Example: first index 0, two
            // items and a maximum of 3 leave slot 2 opened and empty and slot 3 closed.
            for (var j = i; j < VisualItems.Count; ++j)
            {
                SetItem(VisualItems[j], (TLogicType)null, isBuildingVisible);
                var firstNotOpened = _firstVisibleIdx + j;
                var visualItem = VisualItems[j];
                visualItem.Slot = firstNotOpened;
                var vi = VisualItems[j];
                vi.SetupVisualState(MaxLogicItemsCount > firstNotOpened, IsWorking);
            }

            // Scroll buttons appear only when the building allows more than four items. Right is
            // enabled while items lie beyond the window, and left while the window is not at the
            // start. Example: six items at first index 1 give 6 - 1 = 5 > 4, so right stays
            // enabled.
            _btnScrollRight.Visible = _btnScrollLeft.Visible = MaxLogicItemsCount > VisibleItemsCount;
            _btnScrollRight.Enabled = _logicItems.Count - _firstVisibleIdx > VisibleItemsCount;
            _btnScrollLeft.Enabled = _firstVisibleIdx > 0;
            UpdateVisibilityScroller();
        }

        public void StartHightligh()
        {
            // Start and stop calls are counted, so nested highlights keep the glow until the last
            // stop; the counter never goes below zero.
            if (_hightLightCounter < 0)
                _hightLightCounter = 0;
            ++_hightLightCounter;

            var curV = _backGlow.Alpha;
            const float myV = 1.0f;

            // Fade time scales with the distance left to full alpha: from alpha 0.4 the fade in
            // takes 0.5 * 0.6 = 0.3 seconds.
            GeneralAnimations.Fade(_backGlow, (float)(Duration * (1 - curV)), curV, myV, null, _selectionContext);
        }

        public void StopHightligh()
        {
            if (--_hightLightCounter < 0)
                _hightLightCounter = 0;
            if (_hightLightCounter != 0)
                return;

            var curV = _backGlow.Alpha;
            const float myV = 0.0f;

            // Fading out from alpha 0.4 takes 0.5 * 0.4 = 0.2 seconds.
            GeneralAnimations.Fade(_backGlow, (float)(Duration * curV), curV, myV, null, _selectionContext);
        }

        public void StartHighLightSlots()
        {
            // Only opened, empty slots get the over effect, while StopHighLightSlots clears it on
            // every slot.
            foreach (var item in VisualItems)
                if (item.IsSlotOpened && item.IsSlotEmpty())
                    item.AnimateOverEffect(true);
        }

        public void StopHighLightSlots()
        {
            foreach (var item in VisualItems)
                item.AnimateOverEffect(false);
        }

        public void HighlightSlotThatWillBeOpened(bool highlight)
        {
            TVisualType firstNotOpened = null;

            // Clears the highlight on every slot, then highlights only the first unopened slot in
            // view, and only when asked to.
            foreach (var item in VisualItems)
            {
                item.HighlightFirstNotOpenedSlot(false);
                if (firstNotOpened == null && !item.IsSlotOpened)
                    firstNotOpened = item;
            }

            if (firstNotOpened == null || !highlight)
                return;

            firstNotOpened.HighlightFirstNotOpenedSlot(true);
        }

        public void SetStatusLine(string statusLine)
        {
            _txtStatus.SetFormatedText(statusLine);
        }
    }
}

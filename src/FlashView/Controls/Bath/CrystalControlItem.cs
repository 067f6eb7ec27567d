/*
 * Draws one crystal slot of a building panel and turns its clicks into a CrystalClicked event
 * carrying the slot's item and slot index. Init wires the add button, the plain background and the
 * progress widget to shared click and hover handlers. Hover state is kept in _isMouseOverIt so the
 * owning panel can ask whether to refresh its status text. The owner calls SetCrystal to swap the
 * item, then SetupVisualState and SetProgress to match the building's slot and working state.
 */
#region Using

using System;
using Flash;
using Flash.Controls;
using Flash.Utils;
using ViewModel.Entities;
using ViewModel.Entities.Buildings;
using FlashView.DragNDrop;
using FlashView.Utils;
using Button = Flash.Controls.Button;
using MovieClip = Flash.MovieClip;

#endregion

namespace FlashView.Controls.Bath
{
    class CrystalControlItem : BuildingPanelVisualClass
    {
        #region Fields

        [Bind("icon")] private readonly Control _crystalIcon = new Control();
        [Bind("crystalAdd_btn")]  private readonly Button _emptySlotButton = new Button();
        [Bind("crystalClear_mc")]  private readonly Button _normalBack = new Button();
        [Bind("crystalPragress_mc")] private readonly CrystalAnimatedProgress _crystalProgress = new CrystalAnimatedProgress();
        [Bind("size")] private readonly Control _size = new Control();

        /// <summary>
        /// Item currently shown. A new CrystalScrollerItem has Empty false by default, so a fresh
        /// control counts as filled until the first SetCrystal replaces it.
        /// </summary>
        private CrystalScrollerItem _crystalItem = new CrystalScrollerItem();
        /// <summary>
        /// Used by SetCrystal whenever it receives null, so after any SetCrystal call _crystalItem
        /// is non-null and reads as empty with a null Talent.
        /// </summary>
        private readonly CrystalScrollerItem _disabledCrystalItem = new CrystalScrollerItem{Empty = true};
        /// <summary>
        /// Set by hover over any of the three clickable parts and read by
        /// IsMouseOverCrystalControl.
        /// </summary>
        private bool _isMouseOverIt;

        #endregion

        #region Events

        /// <summary>
        /// Raised only on a left click of an opened slot while no drag is in progress, with the
        /// current item and the base class's Slot.
        /// </summary>
        public event Action<CrystalScrollerItem, int> CrystalClicked;

        #endregion

        public Building Building { get; set; }

        public CrystalControlItem()
        {
        }

        protected override void Init()
        {
            base.Init();

            // The fx clip is made transparent to the mouse so it does not take clicks and hovers
            // from the parts under it.
            var fxMovie = GetChildByName("fx") as MovieClip;
            if (fxMovie != null)
            {
                fxMovie.MouseChildren = false;
                fxMovie.MouseEnabled = false;
            }

            TutorialHighlightHelper.HideHighlightAnimation(this);
         
            // All three clickable parts share one click handler, so the checks in OnItemMouseClick
            // apply to each of them.
            _emptySlotButton.Click += OnItemMouseClick;
            _normalBack.Click += OnItemMouseClick;
            _crystalProgress.TalentClick += OnItemMouseClick;
            
            _emptySlotButton.MouseOver += OnMouseOverItem;
            _emptySlotButton.MouseOut += OnMouseOutItem;
            
            _normalBack.MouseOver += OnMouseOverItem;
            _normalBack.MouseOut += OnMouseOutItem;

            _crystalProgress.MouseOver += OnMouseOverItem;
            _crystalProgress.MouseOut += OnMouseOutItem;
            
            // The empty-slot button stays hidden until SetupVisualState finds an opened slot with
            // no crystal.
            _crystalIcon.Visible = false;
            _crystalIcon.MouseChildren = false;
            _crystalIcon.MouseEnabled = false;
            _emptySlotButton.Visible = false;
        }

        private void OnMouseOverItem(object s, MouseEvent mouseEvent)
        {
            _isMouseOverIt = true;
            ShowStatusLineInvoker(true);
        }

        private void OnMouseOutItem(object s, MouseEvent e)
        {
            _isMouseOverIt = false;
            ShowStatusLineInvoker(false);
        }

        /// <summary>
        /// Rotates the hit_test child by -45 degrees about Z, sets X to 0, and moves Y down by half
        /// of the height read before the rotation; a control without hit_test is left unchanged.
        /// </summary>
        private void RotateHitTestInButtons(Control back)
        { 
            var hitTest = back.GetChildByName<MovieClip>("hit_test");

            if(hitTest != null)
            {
                float height = hitTest.Height;
                float y = hitTest.Y;
                hitTest.Rotation = new UnityEngine.Vector3(0, 0, -45);
                hitTest.X = 0;
                hitTest.Y = height/2 + y;
            }
        }

        /// <summary>
        /// A building change stops running effects and plays none. On the same building, filled to
        /// empty plays the take effect and empty to filled plays the drop effect. For example, an
        /// old empty item, a new item with a talent and isBuildingChanged false lead to
        /// AnimateDropSlotEffect.
        /// </summary>
        public void SetCrystal(CrystalScrollerItem crystalItem, bool isBuildingChanged)
        {
            var newItem = crystalItem ?? _disabledCrystalItem;
            if (isBuildingChanged)
            {
                StopAnimateEffects();
            }

            if (_crystalItem.Empty)
            {
                _crystalProgress.StopChildren();
            }
            
            if (!isBuildingChanged && !_crystalItem.Empty && newItem.Empty)
            {
                AnimateTakeItemEffect();
            }

            if (!isBuildingChanged && !newItem.Empty && _crystalItem.Empty)
            {
                AnimateDropSlotEffect();
            }

            _crystalItem = newItem;
         
            // The progress widget is hidden for empty slots but still receives the item's Talent,
            // which is null for the item used in place of a null argument.
            _crystalProgress.Visible = !_crystalItem.Empty;
            _crystalProgress.SetTalent(_crystalItem.Talent);
        }

        /// <summary>
        /// Example: opened, not working, empty gives a visible and enabled add button, an enabled
        /// background and no filters; closed and empty hides the add button and turns filters on.
        /// </summary>
        public override void SetupVisualState(bool isSlotOpened, bool isWorking)
        {
            IsSlotOpened = isSlotOpened;

            _emptySlotButton.Visible = IsSlotOpened && _crystalItem.Empty;

            _emptySlotButton.Enabled = !isWorking;
            _normalBack.Enabled = !isWorking && isSlotOpened;

            var enableFilter = (!isSlotOpened || isWorking) && _crystalItem.Empty;
            EnableFilters = enableFilter;
        }

        private void OnItemMouseClick(object sender, MouseEvent mouseEvent)
        {
            if (!IsSlotOpened || mouseEvent.Button != MouseButton.Left || DnDController.IsDragging)
                return;
            
            EventHelper.Invoke(CrystalClicked, _crystalItem, Slot);
        }

        public void SetProgress(int progress, bool playAnimation, WorkingState workingState)
        {
            _crystalProgress.SetProgress(progress, playAnimation, workingState);
        }

        public override bool IsSlotEmpty()
        {
            return _crystalItem.Empty;
        }

        /// <summary>
        /// Left empty and without a base call, so hover on the control as a whole does nothing;
        /// hover is tracked through the child handlers instead.
        /// </summary>
        protected override void OnMouseOver(MouseEvent args)
        {

        }

        protected override void OnMouseOut(MouseEvent args)
        {

        }

        /// <summary>
        /// Lets the owning scroller decide whether to rewrite the status text after the slot's
        /// contents change under the cursor.
        /// </summary>
        public bool IsMouseOverCrystalControl()
        {
            return _isMouseOverIt;
        }
    }
}

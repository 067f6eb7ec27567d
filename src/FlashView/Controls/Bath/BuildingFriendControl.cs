/*
 * Shows one friend slot of a building: either a player's avatar and nickname or an empty
 * placeholder, with a plus icon when the slot is open and empty. SetPlayer swaps the shown player,
 * keeps the view in step with PlayerUpdated, and plays drop or take effects. Clicks on the icons
 * raise FriendClicked, and pressing on a filled slot starts dragging the friend out. A hand cursor
 * is pushed while the mouse is over a filled slot and popped when it leaves.
 */
using System;
using Flash;
using Flash.Controls;
using Flash.Utils;
using EventHelper = Flash.Utils.EventHelper;
using FlashView.DragNDrop;
using FlashView.Utils;
using JetBrains.Annotations;
using UnityEngine;
using Event = Flash.Event;

namespace FlashView.Controls.Bath
{
    using ViewModel.Entities;
    using ViewModel.Entities.Buildings;
    using ViewModel.Utils;

    internal class BuildingFriendControl : BuildingPanelVisualClass, IForceEventDispathcer
    {
        [Bind("avatar")]
        private readonly ImageBox _icon = new ImageBox();

        [Bind("avatarEmpty")]
        private readonly Control _emptyIcon = new Control();

        [Bind("plus")]
        private readonly Control _plusIcon = new Control();

        [Bind("nickname_txt")]
        private readonly TrimmedTooltipText _nickname = new TrimmedTooltipText();

        private Player _player;

        [CanBeNull]
        public ProcessBuilding Building { get; set; }

        public override bool IsSlotEmpty()
        {
            return _player == null;
        }

        public event Action<Player> FriendClicked;

        protected override void Init()
        {
            base.Init();
            TutorialHighlightHelper.HideHighlightAnimation(this);
            _nickname.AutoHeight = true;

            _emptyIcon.Click += OnItemMouseClick;
            _icon.Click += OnItemMouseClick;
            _plusIcon.Click += OnItemMouseClick;
        }

        /// <summary>
        /// When isBuildingChanged is true, running effects stop and no take or drop effect plays;
        /// otherwise a player leaving plays the take effect and a player arriving plays the drop
        /// effect.
        /// </summary>
        public void SetPlayer(Player player, bool isBuildingChanged)
        {
            if (isBuildingChanged)
                StopAnimateEffects();

            // Unsubscribes from the previous player before replacing it, so only the current
            // player's updates refresh this slot.
            if (_player != null)
                _player.PlayerUpdated -= OnPlayerUpdated;

            if (!isBuildingChanged && _player != null && player == null)
                AnimateTakeItemEffect();

            if (!isBuildingChanged && player != null && _player == null)
                AnimateDropSlotEffect();

            _player = player;

            if (_player != null)
                _player.PlayerUpdated += OnPlayerUpdated;

            _icon.Visible = _player != null;
            _emptyIcon.Visible = _player == null;
            _nickname.Visible = _player != null;

            FillNickAndAvatar();

            // OnMouseOver only runs on entry, so the cursor is corrected here for a pointer that
            // is already over the slot.
            if (IsMouseOver())
            {
                if (_player != null)
                    _handCursorDescriptor.Push();
                else
                    _handCursorDescriptor.Pop();
            }
        }

        private void FillNickAndAvatar()
        {
            if (_player == null)
                return;

            _icon.Image = "UI/Textures/Unknown";
            _icon.Image = _player.AvatarUrl;

            _nickname.Text = _player.NickName;
        }

        private void OnPlayerUpdated(Player obj)
        {
            FillNickAndAvatar();
        }

        public override void SetupVisualState(bool isSlotOpened, bool isWorking)
        {
            IsSlotOpened = isSlotOpened;
            // Relies on SetPlayer having set the empty icon's visibility, so the plus shows only
            // for an open slot with no player.
            _plusIcon.Visible = isSlotOpened && _emptyIcon.Visible;

            var shouldBeFiltered = !IsSlotOpened || isWorking;
            EnableFilters = shouldBeFiltered;
        }

        protected override void OnMouseDown(MouseEvent args)
        {
            // A drag needs a player, a known building and an avatar URL.
            if (_player == null || Building == null || string.IsNullOrEmpty(_player.AvatarUrl))
                return;

            var dragObject = new BuildingFriendDragObject(_player, Building, _icon);
            DnDController.TryStartDrag(dragObject);
        }

        void OnItemMouseClick(object sender, MouseEvent mouseEvent)
        {
            if (!IsSlotOpened || DnDController.IsDragging)
                return;

            // _player is passed as is, so a click on an open empty slot raises FriendClicked with
            // null.
            EventHelper.Invoke(FriendClicked, _player);
        }


        public void ForceDispatchEvent<T>(T evt) where T : Event
        {
            this.DispatchEvent(evt);
        }

        #region Custom Cursor

        /// <summary>
        /// Created by SetCursorFabric, which must run before the mouse handlers and SetPlayer use
        /// it.
        /// </summary>
        private ICursorDescriptor _handCursorDescriptor;
        public void SetCursorFabric(ICursorDescriptorFabric cursorDescriptorFabric)
        {
            _handCursorDescriptor = cursorDescriptorFabric.Create(CursorType.Hand);
        }

        protected override void OnMouseOver(MouseEvent args)
        {
            base.OnMouseOver(args);
            if (_player != null)
                _handCursorDescriptor.Push();
        }

        protected override void OnMouseOut(MouseEvent args)
        {
            base.OnMouseOut(args);
            _handCursorDescriptor.Pop();
        }
        public void FreeCursor()
        {
            _handCursorDescriptor.Pop();
        }

        #endregion
    }
}

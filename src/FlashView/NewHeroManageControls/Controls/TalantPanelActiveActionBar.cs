/*
 * Shows a hero's action bar as ten buttons cloned from a template and laid out left to right. Load
 * binds the buttons to a hero's ActionBar, fills the busy slots and subscribes to SlotChanged,
 * first dropping the subscription to the previously loaded bar. UpdateSlot then keeps each button
 * in sync with its slot. Hover changes are reported as ActionBarItemOver with a 1-based slot
 * number, or as ActionBarItemOut.
 */
using System;
using Flash;
using ViewModel.Entities;
using ViewModel.Models;
using ViewModel.Utils;

namespace FlashView.NewHeroManageControls.Controls
{
    internal class TalantPanelActiveActionBar : Flash.Controls.Control
    {
        [Bind("talentManageActionBarActiveFrame_mc")]
        private readonly ActionBarItem _templateActionButton = new ActionBarItem();
        private const int ButtonsCount = 10;
        private readonly ActionBarItem[] _actionButtons = new ActionBarItem[ButtonsCount];

        private ViewTalentSet _talentSet;
        private ActionBar _actionBar;

        public event Action ActionBarItemOut;
        public event Action<int> ActionBarItemOver;

        private bool _enabled;

        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                _enabled = value;
                // Filters are switched on while the bar is disabled.
                EnableFilters = !_enabled;
                foreach (var actionBarItem in _actionButtons)
                    actionBarItem.Enabled = value;
            }
        }

        protected override void Init()
        {
            base.Init();
            FillActionButtons();
        }
        
        private void FillActionButtons()
        {
            var x = _templateActionButton.X;
            var y = _templateActionButton.Y;
            for (var i = 0; i < _actionButtons.Length; ++i)
            {
                var btn = DisplayObject.Instantiate(_templateActionButton);
                btn.X = x;
                btn.Y = y;
                // Indexes 0 to 8 show 1 to 9, and index 9 shows 0 instead of 10.
                btn.TextNumber = ((i + 1) == ButtonsCount) ? 0 : i + 1;
                btn.Index = i;
                
                btn.MouseOver += (s, e) => OnActionBarItemOver(s as ActionBarItem);
                btn.MouseOut += (s, e) => EventHelper.Invoke(ActionBarItemOut);

                // Each button starts at the right edge of the previous one's mouse bounds.
                x = btn.X + btn.MouseBounds.width;
                _actionButtons[i] = btn;
            }

            _templateActionButton.Visible = false;
        }

        private void OnActionBarItemOver(ActionBarItem item)
        {
            // Empty slots raise no hover event; the index is made 1-based, so slot 0 is reported
            // as 1.
            if (item == null || item.Talent == null)
                return;
            EventHelper.Invoke(ActionBarItemOver, item.Index + 1);
        }

        public void Load(Hero hero)
        {
            // Unsubscribe from the previous hero's bar so its slot changes no longer reach these
            // buttons.
            if (_actionBar != null)
                _actionBar.SlotChanged -= UpdateSlot;

            _talentSet = hero.TalentSet;
            _actionBar = hero.TalentSet.ActionBar;

            // Clear every button first, since only busy slots are refilled below.
            foreach (var btn in _actionButtons)
            {
                btn.Talent = null;
                btn.Hero = hero;
            }

            foreach (var busySlot in _actionBar.BusySlots)
                UpdateSlot(busySlot);


            _actionBar.SlotChanged += UpdateSlot;
        }

        private void UpdateSlot(int slot)
        {
            // Slots outside the ten buttons are ignored.
            if (slot < 0 || slot >= _actionButtons.Length)
                return;

            var actionButton = _actionButtons[slot];
            int level;
            int column;

            // A slot with no talent reference, or one pointing at an empty cell of the talent set,
            // clears the button; if the cursor is over it, ActionBarItemOut is raised because the
            // hovered item is now empty.
            if (!_actionBar.TryGetTalentAt(slot, out level, out column))
            {
                actionButton.Talent = null;
                actionButton.TalentPosition = LevelColumn.InvalidPosition;

                if (actionButton.IsMouseOver())
                    EventHelper.Invoke(ActionBarItemOut);
                
                return;
            }

            var talent = _talentSet.GetTalent(level, column);
            if (talent == null)
            {
                actionButton.Talent = null;
                actionButton.TalentPosition = LevelColumn.InvalidPosition;

                if (actionButton.IsMouseOver())
                    EventHelper.Invoke(ActionBarItemOut);
                
                return;
            }

            actionButton.Talent = talent;
            // The level comes from the talent itself and the column from the action bar entry.
            actionButton.TalentPosition = new LevelColumn { Level = talent.Level, Column = column };

            // When a slot changes under the cursor, the highlight is shown and the over event is
            // raised again for the new talent.
            if (actionButton.IsMouseOver())
            {
                actionButton.ShowTalentHighlight();
                OnActionBarItemOver(actionButton);
            }
        }
    }
}

/*
 * Coordinates a set of toggle buttons, raising ButtonsUpdated when their checked states change and
 * StatusMessageChanged as the pointer moves over and off them. A right click leaves only the
 * clicked button checked, or checks them all if it was already the only one checked. During bulk
 * changes a suppression flag blocks the per-button notifications, so a right click yields one
 * ButtonsUpdated and UpdateButtons yields none.
 */
using Flash;
using Flash.Controls;
using ViewModel.Utils;

namespace FlashView.Utils
{
    using System;
    using System.Linq;
    using CydeRa;

    internal class FilterButtonsGroup
    {
        private readonly ToggleButton[] _buttons;
        private readonly string _generalStatus;
        private readonly string _altStatus;

        /// <summary>
        /// While true, RaiseButtonsUpdated does nothing, so changes to several buttons do not fire
        /// one notification per button.
        /// </summary>
        private bool _supressFilterApply;

        public FilterButtonsGroup(ToggleButton[] buttons, string generalStatus, string altStatus)
        {
            _buttons = buttons;
            _generalStatus = generalStatus;
            _altStatus = altStatus;

            foreach (var button in _buttons)
            {
                button.AllowRightClicks = true;
                button.MouseOver += (s, o) => OnButtonOver(s as ToggleButton);
                // Re-evaluates the status after a check change, so the message matches the new
                // state while the pointer is still over the button.
                button.CheckedChanged += (s, e) => OnButtonOver(s as ToggleButton);
                button.MouseOut += (s, e) => SetStatusMessge(string.Empty);
                button.CheckedChanged += OnCheckedChanged;
                button.Click += OnButtonClick;
            }
        }

        public event Action ButtonsUpdated;
        public event Action<string> StatusMessageChanged;

        public ToggleButton[] Buttons
        {
            get { return _buttons; }
        }

        /// <summary>
        /// Sets states from outside without raising ButtonsUpdated, since the finally block only
        /// clears the flag.
        /// </summary>
        public void UpdateButtons(bool[] checkedIndices)
        {
            try
            {
                _supressFilterApply = true;

                CLI.Assert(_buttons.Length == checkedIndices.Length, "Invalid indices number");
                // The assert reports a length mismatch, and Min limits the loop so extra entries
                // on either side are ignored.
                var count = Math.Min(_buttons.Length, checkedIndices.Length);

                for (int i = 0; i < count; i++)
                {
                    _buttons[i].Checked = checkedIndices[i];
                }
            }
            finally
            {
                _supressFilterApply = false;
            }
        }

        private void SetStatusMessge(string text)
        {
            EventHelper.Invoke(StatusMessageChanged, text);
        }

        private void OnCheckedChanged(object sender, EventArgs e)
        {
            RaiseButtonsUpdated();
        }

        private void OnButtonOver(ToggleButton sender)
        {
            int count = _buttons.Count(x => x.Checked);
            // The alternative status is shown only when the hovered button is the sole checked
            // one.
            if (sender.Checked && count == 1)
            {
                SetStatusMessge(_altStatus);
            }
            else
            {
                SetStatusMessge(_generalStatus);
            }
        }

        private void OnButtonClick(object sender, MouseEvent e)
        {
            // Only right clicks are handled here.
            if (e.Button != MouseButton.Right) return;

            try
            {
                _supressFilterApply = true;
                var toggleButton = sender as ToggleButton;
                // This return still runs the finally block, so ButtonsUpdated is raised.
                if (toggleButton == null) return;

                bool lastButton = true;
                foreach (var button in _buttons)
                {
                    // Stays true only if no button other than the sender is checked; e.g. with
                    // three buttons it is true when only the sender is checked and false when
                    // another is checked too.
                    lastButton = lastButton && (!button.Checked || button == sender);
                }

                // set all button to checked if click on last checked button
                var allNeedToCheck = lastButton && toggleButton.Checked;
                // The first loop uncheck every button unless the sender was the sole checked one,
                // in which case it checks all of them; the next line then rechecks the sender,
                // leaving either all checked or only the sender.
                foreach (var button in _buttons)
                {
                    button.Checked = allNeedToCheck;
                }

                // check clicked button
                toggleButton.Checked = true;
            }
            finally
            {
                _supressFilterApply = false;
                // One notification covers all the changes made above.
                RaiseButtonsUpdated();
            }
        }

        private void RaiseButtonsUpdated()
        {
            if (_supressFilterApply) return;
            EventHelper.Invoke(ButtonsUpdated);
        }
    }
}

/*
 * Defines the talent panel modes. Each is tied to a toggle button and a cursor, and turns a click
 * on a talent into one action. Switch flips the button and pushes or pops the mode's cursor to
 * match. The controller calls Switch to enter and leave a mode, and calls DoClickAction while the
 * mode is active. The concrete modes delete the clicked talents, unsoulbind or upgrade the clicked
 * talent through the controller's interfaces, or delete through an ITalentDeleter.
 */
using Flash.Controls;
using FlashView.Events;
using SellTalentUtils = FlashView.Utils.SellTalentUtils;
using ViewModel.Utils;

namespace FlashView.Controls.NewHeroManageControls
{
    internal abstract class TalentPanelState
    {
        private readonly ToggleButton _activateButton;
        private readonly ICursorDescriptor _cursorDescriptor;

        public abstract void DoClickAction(ClickToTalentEvent ev);

        protected TalentPanelState(ToggleButton activateButton, ICursorDescriptor cursorDescriptor)
        {
            activateButton.AutoCheck = false; // тумблер ставим сами
            _activateButton = activateButton;
            _cursorDescriptor = cursorDescriptor;
        }

        /// <summary>
        /// Cursor push and pop follow the checked state, so they stay paired only when every
        /// activation is later matched by one more Switch. Returns the new checked state, which
        /// ChangeState uses to decide whether this mode stays current.
        /// </summary>
        public bool Switch()
        {
            _activateButton.Checked = !_activateButton.Checked;
            if (_activateButton.Checked)
                _cursorDescriptor.Push();
            else
                _cursorDescriptor.Pop();

            OnActivated(_activateButton.Checked);

            return _activateButton.Checked;
        }

        /// <summary>
        /// Empty hook, called after each toggle with the new checked state.
        /// </summary>
        protected virtual void OnActivated(bool activated)
        {}
    }

    internal class DeleteTalentsState : TalentPanelState
    {
        private readonly IForceEventDispathcer _dispathcer;

        public DeleteTalentsState(ToggleButton activateButton, ICursorDescriptor cursorDescriptor, IForceEventDispathcer dispathcer) 
            : base(activateButton, cursorDescriptor)
        {
            _dispathcer = dispathcer;
        }

        /// <summary>
        /// Passes evt.Talents rather than the single evt.Talent that the unsoulbind and upgrade
        /// modes use.
        /// </summary>
        public override void DoClickAction(ClickToTalentEvent evt)
        {
            SellTalentUtils.DeleteTalents(evt.Talents, _dispathcer, false);
        }
    }

    internal class UnsoulboundState : TalentPanelState
    {
        private readonly IUnsoulbounder _unsoulbounder;

        public UnsoulboundState(ToggleButton activateButton, ICursorDescriptor cursorDescriptor, IUnsoulbounder unsoulbounder) : base(activateButton, cursorDescriptor)
        {
            _unsoulbounder = unsoulbounder;
        }

        public override void DoClickAction(ClickToTalentEvent ev)
        {
            _unsoulbounder.UnsoulboundTalent(ev.Talent, ev.Target);
        }
    }

    internal class UpgradeTalentsState : TalentPanelState
    {
        private readonly ITalentUpgrader _talentUpgrader;

        public UpgradeTalentsState(ToggleButton activateButton, ICursorDescriptor cursorDescriptor, ITalentUpgrader talentUpgrader) : base(activateButton, cursorDescriptor)
        {
            _talentUpgrader = talentUpgrader;
        }

        public override void DoClickAction(ClickToTalentEvent evt)
        {
            _talentUpgrader.UpgradeTalent(evt.Talent, false);
        }
    }

    internal class GuildDeleteTalentsState : TalentPanelState
    {
        private readonly ITalentDeleter _deleter;

        public GuildDeleteTalentsState(ToggleButton activateButton, ICursorDescriptor cursorDescriptor, ITalentDeleter deleter) 
            : base(activateButton, cursorDescriptor)
        {
            _deleter = deleter;
        }

        public override void DoClickAction(ClickToTalentEvent evt)
        {
            _deleter.DeleteTalents(evt.Talents, false);
        }
    }
}

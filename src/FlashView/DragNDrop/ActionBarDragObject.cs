/*
 * Carries a talent out of an action bar slot. It keeps the talent position computed from level and
 * column, the slot index and the hero. Dropping it on another action bar slot assigns the talent
 * there and, if the target slot held a talent, moves that talent into the source slot. Dropping it
 * on the library, outside, the talent window background or the talent set sends the same removal
 * event. Every drop is allowed, because the one-argument SetDropBehavior registers an always-true
 * validator.
 */
namespace FlashView.DragNDrop
{
    using Flash.Controls;
    using FlashView.Controls;
    using FlashView.Events;
    using ViewModel.Entities;

    internal class ActionBarDragObject : DragObject
    {
        private readonly int _talentPos;
        private readonly int _index;
        private int _level;
        private Hero _hero;

        public ActionBarDragObject(int level, int column, int index, Hero hero, IDragIcon icon)
            : base(icon)
        {
            // Converts the level and column into the position used in ActionBarIndexEvent.
            _talentPos = ViewTalentSet.GetTalentPos(level, column);
            _index = index;
            _level = level;
            _hero = hero;

            this.SetDropBehavior<LibraryDropContext>(c => this.DropOutside(c.EventDispathcer));
            this.SetDropBehavior<ActionBarDropContext>(this.DropToActionBar);
            this.SetDropBehavior<DropOutsideContext>(c => this.DropOutside(c.EventDispathcer));
            this.SetDropBehavior<TalentWindowBackDropContext>(c => this.DropOutside(c.EventDispathcer));
            this.SetDropBehavior<TalentSetDropContext>(c => this.DropOutside(c.EventDispathcer));
        }

        private void DropToActionBar(ActionBarDropContext dropContext)
        {
            // Dropping onto its own slot does nothing.
            if (dropContext.TargetIndex == _index)
            {
                return;
            }

            // The first event puts this talent in the target slot. A TargetTalentPos of zero or
            // more then sends the target's talent back to this slot, which swaps the two.
            dropContext.EventDispathcer.ForceDispatchEvent(new ActionBarIndexEvent(dropContext.TargetIndex, _talentPos) { Hero = _hero });
            if (dropContext.TargetTalentPos >= 0)
            {
                dropContext.EventDispathcer.ForceDispatchEvent(new ActionBarIndexEvent(_index, dropContext.TargetTalentPos) { Hero = _hero });
            }
        }

        public override int GetDropLevelHighlight()
        {
            // DnDController highlights this level while dragging when it is zero or more.
            return _level;
        }

        private void DropOutside(IForceEventDispathcer eventDispathcer)
        {
            // Every drop outside the action bar sends this event with slot index -2 for this
            // talent.
            eventDispathcer.ForceDispatchEvent(new ActionBarIndexEvent(-2, _talentPos) { Hero = _hero });
        }
    }
}

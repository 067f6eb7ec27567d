/*
 * Drag payload for a talent picked up from a hero's talent set. It decides whether the talent may
 * land on the library or the action bar, and turns each accepted drop into a UI event. The
 * constructor registers a check-and-drop pair with the base class for each of those two context
 * types; drops on the talent set come through the DropToTalentSet override. Each drop handler
 * turns the talent's level and column into a set position with ViewTalentSet.GetTalentPos and
 * dispatches an event through the context's dispatcher.
 */
namespace FlashView.DragNDrop
{
    using Flash.Controls;
    using FlashView.Controls;
    using FlashView.Events;
    using UILocalization;
    using ViewModel.Entities;

    internal class TalentSetDragObject : TalentDragObject
    {
        private readonly Hero _hero;
        /// <summary>
        /// Column in the talent set; it is combined with the talent's level to rebuild the source
        /// position at drop time.
        /// </summary>
        private readonly int _column;
        /// <summary>
        /// Action bar slot the talent currently sits in; it is compared against the drop target and
        /// reused for the swap.
        /// </summary>
        private readonly int _actionBarIndex;
        /// <summary>
        /// Captured when the drag starts, so it reflects the library as it was at that moment.
        /// </summary>
        private readonly bool _isLibraryFull;

        public TalentSetDragObject(Talent talent, int column, int actionBarIndex, Hero activeHero, IDragIcon icon, bool isLibraryFull) : base(talent, icon)
        {
            _column = column;
            _actionBarIndex = actionBarIndex;
            _hero = activeHero;
            _isLibraryFull = isLibraryFull;
            // Pairs each drop context type with its acceptance check and its drop action.
            SetDropBehavior<LibraryDropContext>(CanBeDroppedToLibrary, DropToLibrary);
            SetDropBehavior<ActionBarDropContext>(CanBeDroppedToActionBar, DropToActionBar);
        }

        private void DropToLibrary(LibraryDropContext dropContext)
        {
            var position = ViewTalentSet.GetTalentPos(_talent.Level, _column);
            dropContext.EventDispathcer.ForceDispatchEvent(new DropTalentSet2LibraryEvent(position));
        }

        private bool CanBeDroppedToLibrary(LibraryDropContext dropContext)
        {
            // Pinned is tested before full, so a pinned talent shows the pinned message even when
            // the library is also full.
            if (_talent.IsTalentPinned)
            {
                dropContext.Error = TextResources.ClassTalentDragMessageText;
                return false;
            }

            if (_isLibraryFull)
            {
                dropContext.Error = TextResources.LibraryFullErrorText;
                return false;
            }

            return true;
        }

        private bool CanBeDroppedToActionBar(ActionBarDropContext actionBarDropContext)
        {
            // Only active talents may be placed on the action bar; no error text is set on
            // refusal.
            return _talent.IsActive;
        }

        private void DropToActionBar(ActionBarDropContext actionBarDropContext)
        {
            // Dropping onto the slot the talent came from dispatches nothing.
            if (actionBarDropContext.TargetIndex == _actionBarIndex)
            {
                return;
            }

            var position = ViewTalentSet.GetTalentPos(_talent.Level, _column);
            actionBarDropContext.EventDispathcer.ForceDispatchEvent(
                new ActionBarIndexEvent(actionBarDropContext.TargetIndex, position) { Hero = _hero });

            // A non-negative TargetTalentPos means the target slot held a talent; that talent is
            // sent to this talent's old index. A negative value leaves the old slot alone.
            if (actionBarDropContext.TargetTalentPos >= 0)
            {
                actionBarDropContext.EventDispathcer.ForceDispatchEvent(
                    new ActionBarIndexEvent(_actionBarIndex, actionBarDropContext.TargetTalentPos) { Hero = _hero });
            }
        }

        protected override void DropToTalentSet(TalentSetDropContext dropContext)
        {
            var position = ViewTalentSet.GetTalentPos(_talent.Level, _column);
            var newPosition = ViewTalentSet.GetTalentPos(dropContext.Position);

            // Dropping onto its own position is a no-op.
            if (position == newPosition)
            {
                return;
            }

            dropContext.EventDispathcer.ForceDispatchEvent(new DropTalentSet2TalentSetEvent(position, newPosition));
        }
    }
}

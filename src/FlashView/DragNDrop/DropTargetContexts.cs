/*
 * Concrete drop-target contexts. DragObject keys behaviour by exact runtime type, so even the
 * classes with no members here are separate targets. Most pass a dispatcher to the base class. The
 * upgrade contexts pass none and carry the receiver or container instead.
 */
namespace FlashView.DragNDrop
{
    using FlashView.Controls;
    using FlashView.Controls.TalentsUpgrade;
    using ViewModel.Entities;
    using ViewModel.Models;

    /// <summary>
    /// Used for drops outside any specific target, including building panels and the action bar's
    /// removal case.
    /// </summary>
    internal class DropOutsideContext : DropTargetContext
    {
        public DropOutsideContext(IForceEventDispathcer dispathcer)
            : base(dispathcer)
        {
        }
    }

    internal class LibraryDropContext : DropTargetContext
    {
        /// <summary>
        /// Holds the library view model together with the dispatcher.
        /// </summary>
        public LibraryDropContext(LibraryViewModel library, IForceEventDispathcer dispathcer)
            : base(dispathcer)
        {
            this.Library = library;
        }

        public LibraryViewModel Library { get; private set; }
    }

    internal class UpgradeableDropContext : DropTargetContext
    {
        /// <summary>
        /// Has no dispatcher, so a refused drop here shows no error dialog.
        /// </summary>
        public UpgradeableDropContext(IUpgradeableReceiver receiver)
        {
            this.Receiver = receiver;
        }

        public IUpgradeableReceiver Receiver { get; private set; }
    }

    internal class UpgradeTalentDropContext : DropTargetContext
    {
        /// <summary>
        /// Carries the consumables container and has no dispatcher.
        /// </summary>
        public UpgradeTalentDropContext(IConsumableTalentsContainer container)
        {
            this.Container = container;
        }

        public IConsumableTalentsContainer Container { get; private set; }
    }

    internal class TalentWindowBackDropContext : DropTargetContext
    {
        public TalentWindowBackDropContext(IForceEventDispathcer dispathcer)
            : base(dispathcer)
        {
        }
    }

    internal class TalentsTrashDropContext : DropTargetContext
    {
        public TalentsTrashDropContext(IForceEventDispathcer dispathcer)
            : base(dispathcer)
        {
        }
    }

    internal class ActionBarDropContext : DropTargetContext
    {
        /// <summary>
        /// TargetIndex is the slot being dropped on. TargetTalentPos is the talent position it
        /// already holds; ActionBarDragObject treats a negative value as nothing to swap back.
        /// </summary>
        public ActionBarDropContext(IForceEventDispathcer dispathcer, int targetIndex, int targetTalentPos)
            : base(dispathcer)
        {
            this.TargetIndex = targetIndex;
            this.TargetTalentPos = targetTalentPos;
        }

        public int TargetIndex { get; private set; }

        public int TargetTalentPos { get; private set; }
    }
}

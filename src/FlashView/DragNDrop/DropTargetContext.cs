/*
 * Base for drop-target contexts. It carries the dispatcher that drop handlers send events through,
 * and an Error message that validators can fill in for DragObject.DropTo to show.
 */
namespace FlashView.DragNDrop
{
    using FlashView.Controls;

    internal class DropTargetContext
    {
        /// <summary>
        /// Leaves EventDispathcer null; DropTo then shows no error dialog for this context.
        /// </summary>
        public DropTargetContext()
        {
        }

        public DropTargetContext(IForceEventDispathcer forceEventDispathcer)
        {
            this.EventDispathcer = forceEventDispathcer;
        }

        public IForceEventDispathcer EventDispathcer { get; private set; }

        /// <summary>
        /// CanDropTo resets it to an empty string before each validation.
        /// </summary>
        public string Error { get; set; }
    }
}

/*
 * A bank grid cell whose drag object carries the talent, the remaining take transactions and the
 * icon.
 */
using FlashView.Controls.Library;
using FlashView.DragNDrop;
using Flash;
using ViewModel.Entities;

namespace FlashView.Controls.Guild
{
    internal class GuildLibraryItem : LibraryItem
    {
        public GuildLibraryItem()
        {}

        public ITransactionWathcer TransactionWathcer { get; set; }

        protected override DragObject CreateDragObject()
        {
            // No drag starts without an icon image or a talent.
            if (Icon.Image == null) return null;
            if (Talent == null) return null;

            // Uses 0 when no watcher is set.
            return new GuildBankDragObject(Talent, TransactionWathcer != null ? TransactionWathcer.TransactionsLeft : 0, Icon);
        }
    }
}

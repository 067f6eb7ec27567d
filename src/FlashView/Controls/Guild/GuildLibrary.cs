/*
 * A bank grid nine items wide that sets itself as the transaction watcher of every item it
 * creates, so drags read the TransactionsLeft value the panel sets.
 */
using FlashView.Controls.Library;
using ViewModel.Entities;

namespace FlashView.Controls.Guild
{
    internal class GuildLibrary : LibraryItemContainer<GuildLibraryItem>, ITransactionWathcer
    {
        private const int HorItemsCount = 9;
        private int _takeTransactionsLeft;

        public GuildLibrary()
            : base(HorItemsCount)
        {
        }

        protected override GuildLibraryItem OnInstantiateItem()
        {
            var item = base.OnInstantiateItem();
            item.TransactionWathcer = this;
            return item;
        }

        #region Implementation of ITransactionWathcer

        /// <summary>
        /// Set by the panel to the lord's remaining take transactions and read by items when a drag
        /// starts.
        /// </summary>
        public int TransactionsLeft
        {
            get; set;
        }

        #endregion
    }
}

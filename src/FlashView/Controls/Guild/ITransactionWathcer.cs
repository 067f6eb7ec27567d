/*
 * Contract that reports, as a read-only int, how many transactions are left.
 */
namespace FlashView.Controls.Guild
{
    public interface ITransactionWathcer
    {
        int TransactionsLeft { get; }
    }
}

/*
 * Sort keys for transaction history; ProductName is 1, so Price is 2 and CreateDate is 3.
 */
namespace VellaTix.Contracts.Messages
{
    public enum TransactionHistoryOrder
    {
        ProductName = 1,
        Price,
        CreateDate
    }
}

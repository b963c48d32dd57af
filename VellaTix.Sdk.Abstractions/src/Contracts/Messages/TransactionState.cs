/*
 * Transaction state, numbered New 1, Confirmed 2, Denied 3.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public enum TransactionState
    {
        New = 1,
        Confirmed = 2,
        Denied = 3
    }
}

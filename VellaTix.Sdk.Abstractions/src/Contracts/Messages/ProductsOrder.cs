/*
 * Product sort orders; TransactionsCountTotal jumps to 10 after Name at 2.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public enum ProductsOrder
    {
        Default = 0,
        CreateDate,
        Name,
        TransactionsCountTotal = 10
    }
}

/*
 * Image sort orders: by order number or by main flag, each ascending or descending.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public enum ImagesSortOrder
    {
        OrderNumberAsc,
        OrderNumberDesc,
        IsMainAsc,
        IsMainDesc
    }
}

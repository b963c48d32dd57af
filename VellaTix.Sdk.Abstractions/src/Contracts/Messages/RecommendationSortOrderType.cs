/*
 * Orders recommendations by order number or by toplist start or end publish date.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public enum RecommendationSortOrderType
    {
        OrderNumber = 0,
        ToplistPublishDate = 1,
        ToplistEndPublishDate = 2
    }
}

/*
 * Sort keys for recommendations: order number, toplist publish or end publish date, or watched
 * count.
 */
namespace Dordenor.Belberel.Tiles.Messages
{
    public enum RecommendationSortOrderType
    {
        OrderNumber,
        ToplistPublishDate,
        ToplistEndPublishDate,
        SortByWatchedCount
    }
}

/*
 * Movie sort orders with fixed numbers grouped in ranges. The play-count orders sit at 20 to 24
 * and their Global counterparts at 30 to 34, in the same Day, Week, Month, Year, Total order. Each
 * Global value is therefore the plain one plus 10, for example PlayCountWeek 21 and
 * GlobalPlayCountWeek 31. Random stands apart at 99.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public enum MoviesOrder
    {
        Default = 0,

        PublishDate = 1,

        Title = 2,
        Recommended = 3,
        Year = 4,

        PlayCountDay = 20,
        PlayCountWeek = 21,
        PlayCountMonth = 22,
        PlayCountYear = 23,
        PlayCountTotal = 24,

        GlobalPlayCountDay = 30,
        GlobalPlayCountWeek = 31,
        GlobalPlayCountMonth = 32,
        GlobalPlayCountYear = 33,
        GlobalPlayCountTotal = 34,

        RelatedOrder = 40,

        SearchScore = 41,
        RelatedContentOrder = 42,
        PlaylistIncludeOrder = 43,

        CategoryName = 44,
        CategoryOrder = 45,
        /// <summary>
        /// Added to support for new method GetMovies2
        /// </summary>
        CustomAttribute = 46,

        Random = 99,
    }
}

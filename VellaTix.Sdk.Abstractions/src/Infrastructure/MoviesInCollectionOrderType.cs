/*
 * Orderings for movies in a collection. ProductionYear and Views share the values 1 and 3 with
 * DateOfProduction and MostWatched.
 */
namespace VellaTix.Sdk.Abstractions.Infrastructure
{
    public enum MoviesInCollectionOrderType
    {
        LastAdded = 0,
        DateOfProduction,
        Alphabetical,
        MostWatched,
        // The newer names.
        ProductionYear = DateOfProduction,
        Views = MostWatched
    }
}

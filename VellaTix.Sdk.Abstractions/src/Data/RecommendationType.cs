/*
 * Source of recommendations: toplist, pay-per-view or last watched.
 */
namespace VellaTix.Sdk.Abstractions.Data
{
    public enum RecommendationType
    {
        Toplist,
        PayPerView,
        LastWatched
    }
}

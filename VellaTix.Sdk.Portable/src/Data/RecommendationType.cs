/*
 * Enumerates three recommendation kinds: toplist, pay-per-view and last watched.
 */
namespace VellaTix.Sdk.Portable.Data
{
    public enum RecommendationType
    {
        Toplist,
        PayPerView,
        LastWatched
    }
}

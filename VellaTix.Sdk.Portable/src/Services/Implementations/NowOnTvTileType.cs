/*
 * Two-way key used when grouping Now-on-TV tiles by favorite status.
 */
namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public enum NowOnTvTileType
    {
        Favorite,
        NotFavorite
    }
}

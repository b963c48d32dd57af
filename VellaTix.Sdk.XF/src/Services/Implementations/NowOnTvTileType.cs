/*
 * Lookup key that splits now-on-TV tiles into favorite and non-favorite groups.
 */
namespace VellaTix.Sdk.XF.Services.Implementations
{
    public enum NowOnTvTileType
    {
        Favorite,
        NotFavorite
    }
}

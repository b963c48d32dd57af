/*
 * Tile sizes. Values follow declaration order, so XSmall is 5 and the numbers don't rank the
 * sizes.
 */
namespace VellaTix.Sdk.Abstractions.Models
{
    public enum TileSize
    {
        Fit,
        Small,
        Medium,
        Large,
        XLarge,
        XSmall,
        Regular
    }
}

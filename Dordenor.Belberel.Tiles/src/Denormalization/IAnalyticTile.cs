/*
 * Contract for a tile that carries a settable TileAnalytics object.
 */
namespace Dordenor.Belberel.Tiles.Denormalization
{
    public interface IAnalyticTile
    {
        TileAnalytics Analytics { get; set; }
    }
}

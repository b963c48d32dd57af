/*
 * Contract for a tile with a single year as a nullable int.
 */
namespace Dordenor.Belberel.Tiles.Denormalization
{
    public interface IYearTile
    {
        int? Year { get; set; }
    }
}

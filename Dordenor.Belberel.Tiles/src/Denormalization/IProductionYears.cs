/*
 * Contract for a tile whose production years are kept as one string.
 */
namespace Dordenor.Belberel.Tiles.Denormalization
{
    public interface IProductionYears
    {
        string ProductionYears { get; set; }
    }
}

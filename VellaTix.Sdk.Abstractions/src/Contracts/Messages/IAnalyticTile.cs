/*
 * Tile contract that carries its TileAnalytics as a settable property.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public interface IAnalyticTile
    {
        TileAnalytics Analytics { get; set; }
    }
}

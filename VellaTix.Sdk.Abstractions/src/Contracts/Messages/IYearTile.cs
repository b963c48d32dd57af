/*
 * Tile contract with an optional year, which is null when no year is set.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public interface IYearTile
    {
        int? Year { get; set; }
    }
}

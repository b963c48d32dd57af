/*
 * Links a tile to its series through one read-write TileSeriesDto reference, which may be null.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects
{
    public interface ISeriesInfoDto
    {
        TileSeriesDto Series { get; set; }
    }
}

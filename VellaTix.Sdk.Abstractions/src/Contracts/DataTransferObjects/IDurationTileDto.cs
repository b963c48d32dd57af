/*
 * Optional duration in seconds; null stays distinct from a zero-length value.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects
{
    public interface IDurationTileDto
    {
        int? DurationSeconds { get; set; }
    }
}

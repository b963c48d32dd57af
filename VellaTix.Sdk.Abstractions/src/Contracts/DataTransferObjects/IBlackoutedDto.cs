/*
 * Single-flag contract marking a DTO as blackouted; IEpgChannelTileDto and IEpgProgramTileDto
 * inherit it and redeclare the flag.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects
{
    public interface IBlackoutedDto
    {
        bool IsBlackouted { get; set; }
    }
}

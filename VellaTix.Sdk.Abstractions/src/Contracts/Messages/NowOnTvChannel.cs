/*
 * A channel tile extended with a list of program tile DTOs.
 */
using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class NowOnTvChannel : BaseTileResult
    {
        public List<BaseProgramTileResultDto> Programs { get; set; }
    }
}

/*
 * Quality levels as a settable List, so unlike the get-only lists elsewhere it can be replaced or
 * set to null.
 */
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects
{
    public interface IQualityLeveledTileDto
    {
        List<TileQualityLevelDto> QualityLevels { get; set; }
    }
}

/*
 * Exposes a get-only list of media file results, which implementers create and callers fill.
 */
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects
{
    public interface IMediaFilesTileDto
    {
        IList<MediaFileResultDto> MediaFiles { get; }
    }
}

/*
 * A tile's media files, held as a mutable List of MediaFileResultDto that can also be replaced
 * whole.
 */
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects;
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Models
{
    public interface ITileMediaFiles
    {
        public List<MediaFileResultDto> MediaFiles { get; set; }
    }
}

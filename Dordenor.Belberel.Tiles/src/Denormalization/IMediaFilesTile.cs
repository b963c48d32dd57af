/*
 * Contract for a tile holding MediaFileResult entries from the video messages contract namespace.
 */
using System.Collections.Generic;
using Dordenor.Video.Contracts.Messages;

namespace Dordenor.Belberel.Tiles.Denormalization
{
    public interface IMediaFilesTile
    { 
        List<MediaFileResult> MediaFiles { get; set; }
    }
}

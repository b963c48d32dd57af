/*
 * Groups a tile's selectable audio tracks, subtitles and quality levels as get-only lists, which
 * implementers create and callers fill.
 */
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects
{
    public interface ITileMediaOptionsDto
    {
        IList<TileMediaTrackDto> AvailableAudioTracks { get; }

        IList<TileMediaTrackDto> AvailableSubtitles { get; }

        IList<TileQualityLevelDto> QualityLevels { get; }
    }
}

/*
 * Lists the audio tracks, subtitles and quality levels a tile offers. All three are mutable lists
 * that can be replaced or edited in place.
 */
using System.Collections.Generic;
using Dordenor.Belberel.Tiles.Denormalization;
using VellaTix.Sdk.Abstractions.DataModels;

namespace VellaTix.Sdk.Abstractions.Models
{
    public interface ITileMediaOptions
    {
        List<TileMediaTrack> AvailableAudioTracks { get; set; }
        List<TileMediaTrack> AvailableSubtitles { get; set; }
        List<TileQualityDataModel> QualityLevels { get; set; }
    }
}

/*
 * Unites the tile facets a TV guide cell uses: titles, metadata, play, permissions, recording,
 * progress, channel, restricted content and media options. It adds PVR capability flags and a cell
 * type. Members reached through several parents, such as Start and Stop, need only one
 * implementation.
 */
using VellaTix.Sdk.Abstractions.Models.RestrictedContent;

namespace VellaTix.Sdk.Abstractions.Models
{
    public interface ITvGuideTileModel : IBaseTileModel, ITileTitle, ITileMetadataSeries, ITileMetadata, ITilePlayModel, ITileWatchingStatus, ITilePermissions, ITileFreeAccessMode, IRecordingStatusModel, ITileProgress, ITileTiming, IAssetType, IBaseChannelData, IRestrictedContentModel, IPlayAssetModel, ITileMediaOptions, IHasBeenWatched
    {
        bool CanRecordNetworkPvr { get; set; }
        bool CanRecordLocalPvr { get; set; }

        TvGuideCellType CellType { get; set; }
    }

    /// <summary>
    /// Kinds of TV guide cell: channel, hour and indicator.
    /// </summary>
    public enum TvGuideCellType
    {
        ChannelCell,
        HourCell,
        IndicatorCell
    }
}

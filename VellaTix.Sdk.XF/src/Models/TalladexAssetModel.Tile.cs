/*
 * Plain auto-properties group the state that each of TalladexAssetModel's interfaces asks for:
 * tile layout, favourites, permissions, recording status, channel details and time windows. There
 * is no validation, no defaulting and no notification in this part. Every value stays as assigned,
 * and the nullable dates stay null until set.
 */
using System;
using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.DataModels;
using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.XF.Models
{
    /// <summary>
    /// The rest of TalladexAssetModel: the tile, channel, permission and recording state its
    /// interfaces declare (set by the mapping profiles, SetPermissions and the recording
    /// managers; bound by the asset page).
    /// </summary>
    public partial class TalladexAssetModel
    {
        // IBaseTileModel
        public string Type { get; set; }

        public int OriginEntityId { get; set; }

        public string MobileLayoutKind { get; set; }

        /// <summary>
        /// The size is stored as given, in the same double units as the rest of the tile layout.
        /// Nothing here ties it to ImageRole or MobileLayoutKind.
        /// </summary>
        public double TileWidth { get; set; }

        public double TileHeight { get; set; }

        public ImageRole ImageRole { get; set; }

        /// <summary>
        /// Untyped, so readers must cast it to whatever type the code that set it used.
        /// </summary>
        public object AdditionalData { get; set; }

        /// <summary>
        /// First airing of the title (SeriesEpisodesController copies it onto the episode rows).
        /// </summary>
        public DateTimeOffset? PremiereDate { get; set; }

        // IFavoriteAssetModel / IStarredAssetModel
        public string Title { get; set; }

        public bool IsFavorite { get; set; }

        public bool IsToggleFavoritesControlVisible { get; set; }

        public bool IsToggleStarredControlVisible { get; set; }

        // ITilePermissions / ITileFreeAccessMode
        public bool IsPpv { get; set; }

        public bool IsNPvrEnabled { get; set; }

        public bool IsLPvrEnabled { get; set; }

        public bool IsCatchupEnabled { get; set; }

        public bool IsBlackouted { get; set; }

        public bool IsAllowedInPackage { get; set; }

        public bool IsAllowedInRegion { get; set; }

        public bool HasPlayableStream { get; set; }

        public bool IsFreeAccess { get; set; }

        // IRecordingStatusModel / IEpgAssetRecordingStatusModel
        public bool IsRecorded { get; set; }

        public bool IsScheduled { get; set; }

        public bool CanRecord { get; set; }

        /// <summary>
        /// Only meaningful alongside IsRecorded or IsScheduled. It keeps the enum's default value
        /// until it is assigned.
        /// </summary>
        public RecordingType RecordingType { get; set; }

        public bool IsSeriesScheduled { get; set; }

        /// <summary>
        /// The numeric ids start at 0 and RecordingSeriesId starts null until a recording manager
        /// fills them in.
        /// </summary>
        public int RecordingId { get; set; }

        public string RecordingSeriesId { get; set; }

        public int RecordingOrderId { get; set; }

        public DateTimeOffset? RetentionTime { get; set; }

        // IBaseChannelData
        public int ChannelId { get; set; }

        public string ChannelCodename { get; set; }

        public string ChannelName { get; set; }

        public bool IsChannelPublished { get; set; }

        public string ChannelIcon { get; set; }

        public bool IsChannelIconVisible { get; set; }

        // IEpgAssetPermissionModel
        public List<TileRegionRestrictionDataModel> RegionRestrictions { get; set; }

        public bool IsRegionRestrictionEnabled { get; set; }

        /// <summary>
        /// Both ends of the catch-up window, like the PPV dates below, may be null independently.
        /// Each one has to be checked on its own.
        /// </summary>
        public DateTimeOffset? CatchupAvailableFrom { get; set; }

        public DateTimeOffset? CatchupAvailableTo { get; set; }

        public DateTimeOffset? PpvPlayerAvailabilityStartDate { get; set; }

        public DateTimeOffset? PpvPlayerAvailabilityEndDate { get; set; }

        public bool IsLiveEvent { get; set; }
    }
}

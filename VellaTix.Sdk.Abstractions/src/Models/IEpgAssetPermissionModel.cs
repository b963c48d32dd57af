/*
 * Gathers what deciding access to an EPG program needs: base tile, channel data, recording status,
 * timing, permission flags and free-access mode. It adds region restrictions, catch-up and
 * pay-per-view player windows and a live-event flag. The window bounds are nullable and unchecked,
 * so nothing here rejects a start later than its end.
 */
using System;
using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.DataModels;

namespace VellaTix.Sdk.Abstractions.Models
{
    public interface IEpgAssetPermissionModel : IBaseTileModel, IBaseChannelData, IEpgAssetRecordingStatusModel, ITileTiming, ITilePermissions, ITileFreeAccessMode
    {
        List<TileRegionRestrictionDataModel> RegionRestrictions { get; set; }
        bool IsRegionRestrictionEnabled { get; set; }
        DateTimeOffset? CatchupAvailableFrom { get; set; }
        DateTimeOffset? CatchupAvailableTo { get; set; }
        DateTimeOffset? PpvPlayerAvailabilityStartDate { get; set; }
        DateTimeOffset? PpvPlayerAvailabilityEndDate { get; set; }
        bool IsLiveEvent { get; set; }
    }
}

/*
 * Access data for a VOD tile: product codenames, region restrictions and their flag, blackout and
 * playable-stream flags, free-access mode and premiere date.
 */
using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.DataModels;

namespace VellaTix.Sdk.Abstractions.Models
{
    public interface IVodAssetPermissionModel : IBaseTileModel, ITileFreeAccessMode, IVodPremierDateModel
    {
        List<string> ProductCodenames { get; set; }
        List<TileRegionRestrictionDataModel> RegionRestrictions { get; set; }
        bool IsRegionRestrictionEnabled { get; set; }
        bool IsBlackouted { get; set; }
        bool HasPlayableStream { get; set; }
    }
}

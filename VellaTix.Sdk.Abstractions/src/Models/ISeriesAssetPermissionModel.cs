/*
 * Access data for a series tile: product codenames, region restrictions and their flag, blackout
 * and playable-stream flags, and free-access mode.
 */
using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.DataModels;

namespace VellaTix.Sdk.Abstractions.Models
{
    public interface ISeriesAssetPermissionModel : IBaseTileModel, ITileFreeAccessMode
    {
        List<string> ProductCodenames { get; set; }
        List<TileRegionRestrictionDataModel> RegionRestrictions { get; set; }
        bool IsRegionRestrictionEnabled { get; set; }
        bool IsBlackouted { get; set; }
        bool HasPlayableStream { get; set; }
    }
}

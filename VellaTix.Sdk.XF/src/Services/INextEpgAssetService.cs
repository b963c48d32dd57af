/*
 * Gets the next EPG asset id for a channel within a time window, optionally forcing a live asset
 * (false by default). It also sets the next asset from a given id.
 */
using System;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.LiveData;

namespace VellaTix.Sdk.XF.Services
{
    public interface INextEpgAssetService
    {
        Task<string> SetNextAssetIdAsync(string assetId);
        Task<string> GetNextAssetIdAsync(DateTimeOffset timeFrom, DateTimeOffset timeTo, string channelCodename, bool forceLiveAsset = false);
    }
}

/*
 * Finds the program that follows an EPG asset on its channel and stores that id on the asset's
 * live-data record. The first search covers the day after the asset ends. If nothing is found, it
 * searches again from today's midnight and accepts only a live program. Each search syncs the
 * channel's programs for the window through the repository, then filters and sorts their local
 * records.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Portable.RealmDb;
using VellaTix.Sdk.Portable.Repositories.LiveData;

namespace VellaTix.Sdk.XF.Services.Implementations
{
    public class NextEpgAssetService : INextEpgAssetService
    {
        private readonly IServerTime serverTime;
        private readonly ILiveDataDb liveDataDb;
        private readonly ILiveDataRepository liveDataRepository;
        
        public NextEpgAssetService(IServerTime serverTime, ILiveDataDb liveDataDb, ILiveDataRepository liveDataRepository)
        {
            this.serverTime = serverTime;
            this.liveDataDb = liveDataDb;
            this.liveDataRepository = liveDataRepository;
        }
        
        public async Task<string> SetNextAssetIdAsync(string assetId)
        {
            if (string.IsNullOrEmpty(assetId))
            {
                return default;
            }

            var liveData = liveDataDb.Find<AssetLiveData>(assetId).Item;

            // Unknown ids, Live and Start assets all return null, and nothing is stored for them.
            if (liveData == null || liveData.AssetType == AssetType.Live || liveData.AssetType == AssetType.Start)
            {
                return default;
            }

            // Window opens one second after the stop time and spans a day; a stop at 20:00:00
            // gives 20:00:01 to 20:00:01 the next day.
            var start = liveData.Stop.AddSeconds(1);
            var end = start.AddDays(1);
            var channelCodename = liveData.ChannelLiveData?.Codename ?? string.Empty;

            var programId = await GetNextAssetIdAsync(start, end, channelCodename);

            if (programId == null)
            {
                // Fallback window starts one second past midnight of the server date. Because
                // start.Date drops the offset, the rebuilt DateTimeOffset takes the local offset.
                start = serverTime.Now;
                start = new DateTimeOffset(start.Date);
                start = start.AddSeconds(1);
                end = start.AddDays(1);
                programId = await GetNextAssetIdAsync(start, end, channelCodename, true);

                if (programId == null)
                {
                    return default;
                }
            }

            // Only reached with a found id, so a failed search never overwrites an existing
            // NextAssetId.
            liveDataDb.Update<AssetLiveData>(assetId, data => data.NextAssetId = programId);
            return programId;
        }

        public async Task<string> GetNextAssetIdAsync(DateTimeOffset timeFrom, DateTimeOffset timeTo, string channelCodename, bool forceLiveAsset = false)
        {
            // Covers assets without a channel, whose codename was set to empty; no sync is made
            // for them.
            if (string.IsNullOrWhiteSpace(channelCodename))
            {
                return default;
            }

            var programs = await liveDataRepository.SyncProgramsByChannelsAsync(timeFrom, timeTo, new[] { channelCodename }).ConfigureAwait(false);

            if (!programs.Any())
            {
                return default;
            }

            // Disposed when the method exits, so the query below has to be fully evaluated before
            // that; FirstOrDefault does this inside the return.
            using var realmItems = liveDataDb.FindMany<AssetLiveData>(programs);
            IEnumerable<AssetLiveData> liveDatas = realmItems.Item;

            if (liveDatas == null)
            {
                return default;
            }

            // skip blacked out and unplayable programs
            liveDatas = forceLiveAsset ? liveDatas.Where(p => !p.IsBlackouted && p.CanPlay && p.AssetType == AssetType.Live)
                : liveDatas.Where(p => !p.IsBlackouted && p.CanPlay);

            // select earliest program
            return liveDatas.OrderBy(p => p.Start).FirstOrDefault()?.Id;
        }
    }
}

/*
 * Works out per-channel playback status (whether a playable stream exists and whether the user's
 * package allows the channel) and caches each answer in the shared app data container.
 * GetChannelStatusAsync serves cached entries first and, if any requested id is missing, loads the
 * channel list from the EPG tile connector and builds the missing entries from it and from the
 * user profile's available channels. A change in the adult-content user state clears the whole
 * cache and forces the channel list to reload. A one-slot semaphore lets only one lookup read or
 * write the cache at a time, and disposing the service disposes that semaphore.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Contracts;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.DataModels;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.Portable.Extensions;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class ChannelStatusService : IChannelStatusService, IDisposable
    {
        private readonly IUserStateManager userStateManager;
        private readonly IEpgTileApiConnector epgTileApiConnector;
        private readonly IUserManager userManager;
        private readonly IRegionManager regionManager;
        private readonly IAppDataContainer<CalleLinAppData> appDataContainer;
        /// <summary>
        /// Holds one slot, so cache reads, fetches and writes in GetChannelStatusAsync never
        /// overlap between calls.
        /// </summary>
        private readonly SemaphoreSlim userSemaphoreSlim = new SemaphoreSlim(1, 1);
        private bool disposed;
        /// <summary>
        /// User-state key checked on each lookup and then marked as seen once a fetch has run.
        /// </summary>
        private const string AdultContentSettingsKey = "AdultContentChannelStatus";

        public ChannelStatusService(
            IUserStateManager userStateManager,
            IEpgTileApiConnector epgTileApiConnector,
            IUserManager userManager,
            IRegionManager regionManager,
            IAppDataContainer<CalleLinAppData> appDataContainer)
        {
            this.userStateManager = userStateManager;
            this.epgTileApiConnector = epgTileApiConnector;
            this.userManager = userManager;
            this.regionManager = regionManager;
            this.appDataContainer = appDataContainer;
        }

        public async Task<Dictionary<int, ChannelStatusResponse>> GetChannelStatusAsync(
            List<int> channelIds)
        {
            // A null or empty request returns an empty dictionary without taking the semaphore.
            if (channelIds == null || !channelIds.Any())
            {
                return new Dictionary<int, ChannelStatusResponse>();
            }

            var result = new List<KeyValuePair<int, ChannelStatusResponse>>();

            try
            {
                await userSemaphoreSlim.WaitAsync();

                // Read once per call so the same answer drives both the cache clear and the
                // forceReload flag below.
                bool isAdultContentChange = this.userStateManager.HasUserStateChanged(AdultContentSettingsKey);

                if (isAdultContentChange)
                {
                    // Emptying the cache means the count check below always triggers a fetch for a
                    // non-empty request.
                    appDataContainer.Data.ChannelStatusResponses.Clear();
                }

                result = appDataContainer.Data.ChannelStatusResponses.Where(c => channelIds.Contains(c.Key)).ToList();

                // Counts can differ even with nothing missing: for ids [1,1] with 1 cached, result
                // holds 1 entry, so a fetch runs and Except yields no ids.
                if (result.Count() < channelIds.Count())
                {
                    var channels = await this.epgTileApiConnector
                        .GetChannelsAsync<ChannelDataModel>(
                            includeHiddenInEpg: false,
                            hasPlayableStream: null,
                            forceReload: isAdultContentChange
                        );

                    // Marks the adult-content state as seen, so later calls stop clearing the
                    // cache until it changes again; this runs only when a fetch was needed.
                    userStateManager.UpdateUserState(AdultContentSettingsKey);

                    // Except also drops repeated ids. For a request [1,2,3] with only 1 cached,
                    // this yields 2 and 3.
                    var notLoadedChannelStatusIds = channelIds
                        .Except(result.Select(x => x.Key));

                    foreach (var item in notLoadedChannelStatusIds)
                    {
                        var channelDataModel = channels?.FirstOrDefault(c => c.OriginEntityId == item);
                        var canPlayChannel =
                            this.userManager.UserProfile?.AvailableChannels?.FirstOrDefault(c => c.Id == item);

                        // A channel missing from the fetched list gets false for both flags. A
                        // found channel takes its stream flag from the channel data, and the
                        // package flag from the profile's matching channel, which falls back to
                        // false when there is no profile or no match.
                        var response = channelDataModel == null
                            ? new ChannelStatusResponse
                            {
                                HasPlayableStream = false,
                                IsAllowedInPackage = false
                            }
                            : new ChannelStatusResponse
                            {
                                HasPlayableStream = channelDataModel?.HasPlayableStream ?? false,
                                IsAllowedInPackage = canPlayChannel?.CanPlay ?? false
                            };

                        result.Add(new KeyValuePair<int, ChannelStatusResponse>(
                            item,
                            response));

                        // Only adds entries that are absent, so an existing cached response is
                        // never overwritten.
                        if (!appDataContainer.Data.ChannelStatusResponses.ContainsKey(item))
                        {
                            appDataContainer.Data.ChannelStatusResponses[item] = response;
                        }
                    }
                }
            }
            catch { }
            finally
            {
                // The semaphore is not released after Dispose, because Dispose has already
                // disposed it.
                if (!disposed)
                {
                    userSemaphoreSlim.Release();
                }
            }

            return result
                .Distinct(g => g.Key)
                .ToDictionary(a => a.Key, a => a.Value);
        }

        public async Task<Dictionary<int, ChannelStatusResponse>> GetChannelStatusAysnc(int channelId)
        {
            return await GetChannelStatusAsync(new List<int> { channelId });
        }

        /// <summary>
        /// Runs the disposal logic once and skips finalization.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    userSemaphoreSlim.Dispose();
                }

                disposed = true;
            }
        }
    }
}

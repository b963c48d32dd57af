/*
 * Keeps a cached list of upcoming local PVR recordings in shared app data and answers lookups,
 * tile requests, removals and scheduling from that cache. Read methods first call
 * UpdateRecordingsAppDataAsync, which refetches every page of future recordings when the cache is
 * older than thirty minutes or a reload is forced, then replaces the cached list. Removing or
 * scheduling goes through the PVR API and then patches or reloads the same cache. One static
 * semaphore, shared by all instances, guards each write to the cached list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Data;
using Dordenor.Common;
using Dordenor.Sdk.Abstractions.Models;
using Dordenor.Sdk.Abstractions.Tiles;
using Dordenor.Sdk.Portable.Services.Implementations;
using Dordenor.Video.Pvr.Messages;

namespace Belberel.Sdk.Portable.Services.Implementations
{
    public class LocalPvrRecordingsManager : ILocalPvrRecordingsManager
    {
        private readonly IAppDataContainer<BelberelSdkAppData> appDataContainer;
        private readonly IAlertService alertService;
        private readonly IPvrApiService pvrApiService;
        private readonly IPvrV2ApiService pvrV2ApiService;
        private readonly IResponseHandler responseHandler;
        private readonly IStringsService stringsService;
        private readonly ITileModelFactory tileModelFactory;
        private readonly ITypePairCreator typePairCreator;

        /// <summary>
        /// Page size sent with each recordings request. A larger total is fetched page by page in
        /// UpdateRecordingsAppDataAsync.
        /// </summary>
        private const int GetRecordingsLimit = 500;

        /// <summary>
        /// Static, so one lock covers every instance. It is held only while the cached list is
        /// removed from or replaced, not while it is read.
        /// </summary>
        private static SemaphoreSlim semaphore = new SemaphoreSlim(1, 1);

        /// <summary>
        /// Cache lifetime checked by CheckUpdateRecordingsAppData. A list loaded at 10:00 is
        /// refetched by the first read after 10:30.
        /// </summary>
        private const int MinutesFromLastUpdate = 30;

        public LocalPvrRecordingsManager(
            IAppDataContainer<BelberelSdkAppData> appDataContainer, 
            IPvrApiService pvrApiService, 
            IAlertService alertService, 
            IPvrV2ApiService pvrV2ApiService, 
            IResponseHandler responseHandler, 
            IStringsService stringsService, 
            ITileModelFactory tileModelFactory,
            ITypePairCreator typePairCreator)
        {
            this.alertService = alertService;
            this.appDataContainer = appDataContainer;
            this.pvrApiService = pvrApiService;
            this.pvrV2ApiService = pvrV2ApiService;
            this.responseHandler = responseHandler;
            this.stringsService = stringsService;
            this.tileModelFactory = tileModelFactory;
            this.typePairCreator = typePairCreator;
        }

        /// <summary>
        /// Since the refreshed cache holds at most one recording per ProgramId, this returns that
        /// entry or null when the program has none.
        /// </summary>
        public async Task<GetRecordingsResponse.RecordingResult> GetRecordingDataAsync(int originEntityId)
        {
            // Get data from the container or update it first
            var recordings = await GetRecordingsDataAsync(new List<int> { originEntityId });
            return recordings.Values.FirstOrDefault(r => r.ProgramId == originEntityId);
        }

        /// <summary>
        /// The dictionary is keyed by RecordingId, not by the program ids passed in. A null or
        /// empty id list still refreshes the cache if it is stale, but returns an empty dictionary.
        /// </summary>
        public async Task<Dictionary<int, GetRecordingsResponse.RecordingResult>> GetRecordingsDataAsync(List<int> originEntitiesIds = null, bool forceReload = false)
        {
            // Update data if needed
            await UpdateRecordingsAppDataAsync(forceReload);

            Dictionary<int, GetRecordingsResponse.RecordingResult> returnValue = new Dictionary<int, GetRecordingsResponse.RecordingResult>();

            if (originEntitiesIds?.Any() == true)
            {
                // Get items matching the parameters
                var matchingItems = appDataContainer?.Data?.LocalPvrRecordings?.RecordingsList?
                    .Where(r => r.ProgramId != null && originEntitiesIds.Contains((int)r.ProgramId));

                if (matchingItems != null)
                {
                    foreach (var item in matchingItems)
                    {
                        var dictKey = item.RecordingId;
                        returnValue[dictKey] = item;
                    }
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Reads the cache as it stands and never refreshes it first, so callers see whatever the
        /// last update loaded. Only recordings with status Ok are included.
        /// </summary>
        public async Task<List<IEpgAssetRecordingStatusModel>> GetRecordingTilesAsync(string layoutKind, int numberOfTiles = 12)
        {
            var recordingTiles = new List<IEpgAssetRecordingStatusModel>();
            var dictRecordingsTiles = await GetRecordingsTilesAsync("prg", layoutKind, RecordingStatus.Ok);
            foreach (var recordingIdAndTile in dictRecordingsTiles)
            {
                // The combined result across all recordings is limited to numberOfTiles after the loop.
                recordingTiles.AddRange(recordingIdAndTile.Value.Cast<IEpgAssetRecordingStatusModel>()
                    .Select(r =>
                    {
                        // Each tile model for a program is stamped with the recording it belongs
                        // to. If two recordings share a program, the same tile objects are stamped
                        // twice and keep the last key.
                        r.RecordingId = recordingIdAndTile.Key;
                        r.IsScheduled = true;
                        return r;
                    })
                    .ToList());
            }

            // Trims after all groups are merged, so dictionary order decides which tiles survive.
            // For example, 3 recordings with 5 tiles each and numberOfTiles 12 keep the first 12
            // of 15.
            return recordingTiles.Take(numberOfTiles).ToList();
        }

        /// <summary>
        /// Asks only for recordings already made, or scheduled ones whose stop time has passed. Any
        /// other asset returns true without a prompt. Otherwise the result is the user's choice in
        /// the alert.
        /// </summary>
        public async Task<bool> IsRemoveRecordingConfirmedAsync(IAssetRecordingManagmentModel asset)
        {
            var removeConfirmed = true;
            if (asset.IsRecorded || (asset.IsScheduled && asset.Stop < DateTimeOffset.Now))
            {
                // Show confirmation popup
                removeConfirmed = await alertService.DisplayAlertAsync(
                    stringsService.Format("sdk.removeRecording"),
                    stringsService.Format("sdk.recordDeleteQuestion", new { asset.Title }),
                    stringsService.Format("sdk.remove"),
                    stringsService.Format("sdk.cancel"));
            }

            return removeConfirmed;
        }

        /// <summary>
        /// Returns false unless the response handler runs the success callback. The cached entry is
        /// dropped only on that path, even when the server reports Success as false.
        /// </summary>
        public async Task<bool> RemoveRecordingAsync(int recordingId)
        {
            bool isRemoved = false;
            var response = await pvrApiService.DeleteLocalRecordingAsync(new DeleteLocalRecordingArgs()
            {
                RecordingId = recordingId
            });

            // Check result
            await responseHandler.HandleAsync(response,
                async () =>
                {
                    isRemoved = response.ApiResponse.Result.Success;

                    // Delete item from the list in the container
                    var itemToDelete = appDataContainer.Data.LocalPvrRecordings.RecordingsList.FirstOrDefault(r => r.RecordingId == recordingId);
                    if (itemToDelete != null)
                    {
                        await semaphore.WaitAsync();
                        appDataContainer.Data.LocalPvrRecordings.RecordingsList.Remove(itemToDelete);
                        semaphore.Release();
                    }
                });

            return isRemoved;
        }

        /// <summary>
        /// Returns null for a null identifier without calling the API. Otherwise the result is
        /// filled by whichever handler callback runs.
        /// </summary>
        public async Task<ScheduleRecordingResult> ScheduleRecordingAsync(ExternalEntityIdentifier recordingExternalEntityId, bool forceSchedule)
        {
            ScheduleRecordingResult recordingResult = null;

            if (recordingExternalEntityId == null)
            {
                return recordingResult;
            }

            var response = await pvrApiService.ScheduleLocalPvrRecordingAsync(new ScheduleLocalPvrRecordingArgs()
            {
                EpgId = recordingExternalEntityId,
                ForceSchedule = forceSchedule
            });

            await responseHandler.HandleAsync(response,
                async () =>
                {
                    // RecordingId falls back to 0 when the response lists no local recordings.
                    recordingResult = new ScheduleRecordingResult
                    {
                        Success = response.ApiResponse.Result.Success,
                        RecordingId = response.ApiResponse.LocalPvrRecordings?.FirstOrDefault()?.RecordingId ?? 0
                    };

                    // Update app data
                    await UpdateRecordingsAppDataAsync(true);
                },
                async () =>
                {
                    // On the failure path the result carries the server's message codename and any
                    // conflicting recordings, which callers can use to decide about forceSchedule.
                    recordingResult = new ScheduleRecordingResult
                    {
                        MessageCodename = response.ApiResponse?.Result?.MessageCodename,
                        Success = response.ApiResponse?.Result?.Success ?? false,
                        ConflictingRecordings = response.ApiResponse?.ConflictingRecordings
                    };
                });

            return recordingResult;
        }


        #region Private Methods

        /// <summary>
        /// Gets the recordings data returned by the GetRecordings requests
        /// </summary>
        /// <returns>The response for the requested page</returns>
        async Task<ApiResponseWrapper<GetRecordingsV2Response>> GetRecordingsResultsInternalAsync(int pageNumber = 1)
        {
            // Get the response from server
            var dataResponse = await pvrV2ApiService.GetRecordingsAsync(new GetRecordingsV2Args()
            {
                Page = pageNumber,
                Limit = GetRecordingsLimit,
                RecordingFlags = RecordingFlags.OnlyRetention,
                RecordingType = RecordingType.Prg,
                RecordStatusFilter = RecordStatus.Future
            });

            return dataResponse;
        }

        /// <summary>
        /// Updates the recordings app data (if needed)
        /// </summary>
        /// <param name="forceReload">If true, the update will be processed regardless of updating criteria check</param>
        /// <returns>The tast object</returns>
        async Task UpdateRecordingsAppDataAsync(bool forceReload = false)
        {
            List<ApiResponseWrapper<GetRecordingsV2Response>> responses = new List<ApiResponseWrapper<GetRecordingsV2Response>>();
            Dictionary<int, GetRecordingsResponse.RecordingResult> recordingsResults = new Dictionary<int, GetRecordingsResponse.RecordingResult>();

            // Captured before any request, so recordings are kept against the time the update
            // started, not when each page arrived.
            var timeNow = DateTimeOffset.Now;

            // Check if update is needed
            var shouldUpdateRecordingData = CheckUpdateRecordingsAppData();

            // Returns early only when the cache is fresh and no reload is forced.
            if (!shouldUpdateRecordingData && !forceReload)
            {
                return;
            }

            // Get data from first page
            var dataResponse = await GetRecordingsResultsInternalAsync();
            responses.Add(dataResponse);

            // Get total page count from response
            int totalPages = dataResponse?.ApiResponse?.Pagination?.TotalPages ?? 1;

            // Get data from other pages
            if (totalPages > 1)
            {
                for (int i = 2; i <= totalPages; i++)
                {
                    // Pages are fetched one after another. Only the handling of the responses
                    // below runs in parallel.
                    responses.Add(await GetRecordingsResultsInternalAsync(i));
                }
            }

            // Handle responses with a parallel task service
            var parallelTaskService = new ParallelTaskService();
            foreach (var response in responses)
            {
                parallelTaskService.AddTask(responseHandler.HandleAsync(response,
                        () =>
                        {
                            // Entries are keyed by ProgramId, so a later page overwrites an
                            // earlier recording of the same program. Recordings whose Stop is not
                            // after timeNow are left out.
                            foreach (var recording in response.ApiResponse.Recordings)
                            {
                                if (recording.ProgramId != null && recording.Stop > timeNow)
                                {
                                    recordingsResults[(int)recording.ProgramId] = recording;
                                }
                            }
                        }));
            }

            // Wait all tasks are completed
            await parallelTaskService.WaitForAllAsync();

            // Update app data
            await semaphore.WaitAsync();
            // Replaces the whole list instead of merging, so recordings no longer returned by the
            // server are dropped. A response that failed handling adds nothing for its page.
            appDataContainer.Data.LocalPvrRecordings.RecordingsList = recordingsResults.Select(r => r.Value).ToList();
            appDataContainer.Data.LocalPvrRecordings.LastUpdateDate = DateTimeOffset.Now;
            semaphore.Release();
        }

        private async Task<Dictionary<int, List<IBaseTileModel>>> GetRecordingsTilesAsync(
            string tileType, string layoutKind, RecordingStatus recordingStatus)
        {
            var returnValue = new Dictionary<int, List<IBaseTileModel>>();

            // A null list returns an empty dictionary, so GetRecordingTilesAsync yields no tiles.
            if (appDataContainer.Data.LocalPvrRecordings.RecordingsList == null)
            {
                return returnValue;
            }

            // keep RecordingIds per ProgramIds
            var programIdRecordingIdDict = appDataContainer.Data.LocalPvrRecordings.RecordingsList
                .Where(r => r.ProgramId != null && r.Status == recordingStatus)
                .Select(r => new { r.ProgramId, r.RecordingId }).ToList();

            var programIdsList = programIdRecordingIdDict.Select(i => (int)i.ProgramId).ToList();
            // All program ids go to one tile-creation call. The resulting models are then matched
            // back to recordings by OriginEntityId.
            var typePairs = typePairCreator.GetTypePairs(programIdsList, tileType, layoutKind);
            var tileModels = (await tileModelFactory.CreateTileModelsAsync(typePairs)).ToList();

            foreach (var item in programIdRecordingIdDict)
            {
                // Every recording gets the tiles whose OriginEntityId equals its ProgramId. For
                // example, recordings 7 and 8 both on program 100 each receive program 100's
                // tiles.
                returnValue[item.RecordingId] = tileModels?.Where(t => t.OriginEntityId == item.ProgramId)?.ToList();
            }

            return returnValue;
        }

        private bool CheckUpdateRecordingsAppData()
        {
            // Returns true when there is no recorded update time, including when
            // LocalPvrRecordings itself is null, so the first read always loads.
            if (appDataContainer.Data.LocalPvrRecordings?.LastUpdateDate != null)
            {
                var dateTimePlusMinutes = appDataContainer.Data.LocalPvrRecordings.LastUpdateDate?.AddMinutes(MinutesFromLastUpdate);
                var datetimeNow = DateTimeOffset.Now;
                return dateTimePlusMinutes < datetimeNow;
            }

            return true;
        }
        #endregion
    }
}

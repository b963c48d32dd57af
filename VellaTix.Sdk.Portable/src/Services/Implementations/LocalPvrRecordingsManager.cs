/*
 * Keeps a cached list of local PVR recordings in shared app data and serves lookups, tile
 * building, scheduling and removal from it. Each read path first calls
 * UpdateRecordingsAppDataAsync, which refetches only when the cache is empty, has no timestamp, is
 * older than 30 minutes, or a reload is forced. A refetch pulls every page of scheduled local
 * recordings and keeps one entry per program whose stop time is still ahead. It then swaps the
 * list in under a static semaphore. Scheduling forces a refetch on success, while removal deletes
 * on the server and then drops the single cached entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Abstractions.Models;
using System.Threading.Tasks;
using Dordenor.Video.Pvr.Messages;
using Dordenor.Common;
using VellaTix.Sdk.Abstractions.Tiles;
using VellaTix.Sdk.Portable.Data;
using RecordingType = Dordenor.Video.Pvr.Messages.RecordingType;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class LocalPvrRecordingsManager : ILocalPvrRecordingsManager
    {
        private readonly IAppDataContainer<CalleLinAppData> appDataContainer;
        private readonly IAlertService alertService;
        private readonly IPvrApiService pvrApiService;
        private readonly IResponseHandler responseHandler;
        private readonly IStringsService stringsService;
        private readonly ITileModelFactory tileModelFactory;
        private readonly ITypePairCreator typePairCreator;

        /// <summary>
        /// Page size for each GetRecordings request; the server's reported TotalPages decides how
        /// many such pages UpdateRecordingsAppDataAsync fetches.
        /// </summary>
        private const int GetRecordingsLimit = 500;
        /// <summary>
        /// Age after which CheckUpdateRecordingsAppData treats the cached list as stale.
        /// </summary>
        private const int MinutesFromLastUpdate = 30;
        /// <summary>
        /// Static with a count of 1, so writes to the cached list from RemoveRecordingAsync and
        /// UpdateRecordingsAppDataAsync are serialized across every instance of this manager.
        /// </summary>
        private static readonly SemaphoreSlim semaphore = new SemaphoreSlim(1, 1);

        public LocalPvrRecordingsManager(
            IAppDataContainer<CalleLinAppData> appDataContainer,
            IPvrApiService pvrApiService,
            IAlertService alertService,
            IResponseHandler responseHandler,
            IStringsService stringsService,
            ITileModelFactory tileModelFactory,
            ITypePairCreator typePairCreator
            )
        {
            this.alertService = alertService;
            this.appDataContainer = appDataContainer;
            this.pvrApiService = pvrApiService;
            this.responseHandler = responseHandler;
            this.stringsService = stringsService;
            this.tileModelFactory = tileModelFactory;
            this.typePairCreator = typePairCreator;
        }

        /// <summary>
        /// The dictionary returned by GetRecordingsDataAsync is keyed by recording id, so the match
        /// is made on each value's ProgramId; the result is null when no cached recording has that
        /// program id.
        /// </summary>
        public async Task<GetRecordingsResponse.RecordingResult> GetRecordingDataAsync(int originEntityId)
        {
            var recordings = await GetRecordingsDataAsync(new List<int>
            {
                originEntityId
            });

            return recordings.FirstOrDefault(r => r.Value.ProgramId == originEntityId).Value;
        }

        /// <summary>
        /// The cache refresh runs even when originEntitiesIds is null or empty, and in that case
        /// the result is an empty dictionary. The result is keyed by RecordingId, not by the
        /// program id the caller filters on.
        /// </summary>
        public async Task<IDictionary<int, GetRecordingsResponse.RecordingResult>> GetRecordingsDataAsync(IEnumerable<int> originEntitiesIds = null, bool forceReload = false)
        {
            await UpdateRecordingsAppDataAsync(forceReload);

            var dict = new Dictionary<int, GetRecordingsResponse.RecordingResult>();

            if (originEntitiesIds != null && originEntitiesIds.Any())
            {
                if (appDataContainer.Data.LocalPvrRecordings?.RecordingsList != null)
                {
                    // Recordings without a ProgramId can never match, so they are skipped before
                    // the Contains check.
                    foreach (var recording in appDataContainer.Data.LocalPvrRecordings.RecordingsList.Where(r => r.ProgramId.HasValue && originEntitiesIds.Contains(r.ProgramId.Value)))
                    {
                        dict[recording.RecordingId] = recording;
                    }
                }
            }

            return dict;
        }

        /// <summary>
        /// Only recordings with status Scheduled are used, built as "prg" tiles. Each tile is
        /// tagged with its recording id and IsScheduled. The count cap is applied after all tiles
        /// have been built.
        /// </summary>
        public async Task<IEnumerable<IEpgAssetRecordingStatusModel>> GetRecordingTilesAsync(string layoutKind, int numberOfTiles = 12)
        {
            var recordingTiles = new List<IEpgAssetRecordingStatusModel>();
            var recordingIdsAndTiles = await GetRecordingsTilesAsync("prg", layoutKind, RecordingStatus.Scheduled);
            foreach (var recordingIdAndTile in recordingIdsAndTiles)
            {
                // Cast needs every tile from the factory to implement
                // IEpgAssetRecordingStatusModel, otherwise enumeration throws
                // InvalidCastException. AddRange enumerates at once, so the property changes in
                // Select are applied here.
                recordingTiles.AddRange(recordingIdAndTile.Value.Cast<IEpgAssetRecordingStatusModel>().Select(r =>
                {
                    r.RecordingId = recordingIdAndTile.Key;
                    r.IsScheduled = true;
                    return r; 
                }));
            }
            return recordingTiles.Take(numberOfTiles);
        }

        public async Task<bool> IsRemoveRecordingConfirmedAsync(IAssetRecordingManagmentModel asset)
        {
            bool recordingRemoveConfirmed = true;

            // Only a finished recording or a scheduled one whose stop time has passed needs a
            // dialog. For example, a scheduled asset ending tomorrow returns true without
            // prompting.
            if (asset.IsRecorded || (asset.IsScheduled && asset.Stop < ServerTime.Now))
            {
                recordingRemoveConfirmed = await alertService.DisplayAlertAsync(
                    title: stringsService.Format("sdk.removeRecording"),
                    message: stringsService.Format("sdk.recordDeleteQuestion", new { asset.Title }),
                    ok: stringsService.Format("sdk.remove"),
                    cancel: stringsService.Format("sdk.cancel"));
            }

            return recordingRemoveConfirmed;
        }

        /// <summary>
        /// isRemoved stays false unless the response handler runs the success callback. In that
        /// callback it takes the server's Success flag.
        /// </summary>
        public async Task<bool> RemoveRecordingAsync(int recordingId)
        {
            bool isRemoved = false;

            ApiResponseWrapper<DeleteLocalRecordingResponse> response = await pvrApiService.DeleteLocalRecordingAsync(new DeleteLocalRecordingArgs
            {
                RecordingId = recordingId
            });

            await responseHandler.HandleAsync(
                response: response,
                apiSuccessAction: async () =>
                {
                    isRemoved = response.ApiResponse.Result.Success;
                    // The cached list is read without the semaphore, and only the Remove call is
                    // guarded.
                    var recording = appDataContainer.Data.LocalPvrRecordings?.RecordingsList?.FirstOrDefault(r => r.RecordingId == recordingId);
                    if (recording != null)
                    {
                        await semaphore.WaitAsync();
                        this.appDataContainer.Data.LocalPvrRecordings.RecordingsList.Remove(recording);
                        semaphore.Release();
                    }
                });

            return isRemoved;
        }

        /// <summary>
        /// A null identifier returns null without calling the API. On success the first returned
        /// recording id, or 0, is passed back and the cache is fully reloaded so the new recording
        /// appears. On error the caller gets the message code name and any conflicting recordings
        /// instead.
        /// </summary>
        public async Task<ScheduleRecordingResult> ScheduleRecordingAsync(ExternalEntityIdentifier recordingExternalEntityId, bool forceSchedule)
        {
            var response = (ScheduleRecordingResult)null;

            if (recordingExternalEntityId == null)
            {
                return response;
            }

            var scheduleLocalPvrRecordingResponse = await this.pvrApiService.ScheduleLocalPvrRecordingAsync(new ScheduleLocalPvrRecordingArgs
            {
                EpgId = recordingExternalEntityId,
                ForceSchedule = forceSchedule
            });

            await this.responseHandler.HandleAsync(
                response: scheduleLocalPvrRecordingResponse,
                apiSuccessAction: async () =>
                {
                    response = new ScheduleRecordingResult
                    {
                        Success = scheduleLocalPvrRecordingResponse.ApiResponse.Result.Success,
                        RecordingId = scheduleLocalPvrRecordingResponse.ApiResponse.LocalPvrRecordings?.FirstOrDefault()?.RecordingId ?? 0
                    };
                    await this.UpdateRecordingsAppDataAsync(true);
                },
                apiErrorAction: async () =>
                {
                    response = new ScheduleRecordingResult
                    {
                        MessageCodename = scheduleLocalPvrRecordingResponse.ApiResponse?.Result?.MessageCodename,
                        Success = scheduleLocalPvrRecordingResponse.ApiResponse?.Result?.Success ?? default,
                        ConflictingRecordings = scheduleLocalPvrRecordingResponse.ApiResponse?.ConflictingRecordings
                    };
                });

            return response;
        }

        /// <summary>
        /// Requests one 1-based page of scheduled local PVR recordings, at most GetRecordingsLimit
        /// items.
        /// </summary>
        private async Task<ApiResponseWrapper<GetRecordingsV2Response>> GetRecordingsResultsInternalAsync(int pageNumber = 1)
        {
            var response = await pvrApiService.GetRecordingsAsync(new GetRecordingsV2Args
            {
                Page = pageNumber,
                Limit = GetRecordingsLimit,
                RecordingFlags = RecordingFlags.LocalRecording,
                RecordingType = RecordingType.LocalPvr,
                RecordStatusFilter = RecordStatus.Scheduled
            });

            return response;
        }

        private async Task UpdateRecordingsAppDataAsync(bool forceReload = false)
        {
            var responses = new List<ApiResponseWrapper<GetRecordingsV2Response>>();
            var recordingsResults = new Dictionary<int, GetRecordingsResponse.RecordingResult>();
            // Captured once so every page is filtered against the same instant.
            var now = ServerTime.Now;

            // A non-stale cache is kept unless forceReload is set.
            if (!CheckUpdateRecordingsAppData() && !forceReload)
            {
                return;
            }

            var firstResponse = await GetRecordingsResultsInternalAsync();
            responses.Add(firstResponse);

            // Pages 2 to TotalPages are fetched one after another. When the first response has no
            // pagination, only page 1 is used, so a TotalPages of 3 gives requests for pages 1, 2
            // and 3.
            for (int i = 2; i <= (firstResponse.ApiResponse?.Pagination?.TotalPages ?? 0); i++)
            {
                responses.Add(await GetRecordingsResultsInternalAsync(i));
            }

            // Each page is parsed through the response handler as its own task, and all of them
            // write into the same recordingsResults dictionary.
            IParallelTaskService parallelTaskService = new ParallelTaskService();

            foreach (var response in responses)
            {
                void action()
                {
                    foreach (var recording in response.ApiResponse.Recordings)
                    {
                        // Recordings that already ended are dropped. Keying by program id leaves
                        // one entry per program, and a duplicate keeps whichever write lands last.
                        if (recording.ProgramId.HasValue && recording.Stop > now)
                            recordingsResults[recording.ProgramId.Value] = recording;
                    }
                }

                parallelTaskService.AddTask(responseHandler.HandleAsync(response, action));
            }

            await parallelTaskService.WaitForAllAsync();

            // The whole list is replaced rather than merged. The timestamp takes the server time
            // after parsing, not the earlier captured now.
            await semaphore.WaitAsync();
            appDataContainer.Data.LocalPvrRecordings.RecordingsList = recordingsResults.Select(r => r.Value).ToList();
            appDataContainer.Data.LocalPvrRecordings.LastUpdateDate = ServerTime.Now;
            semaphore.Release();
        }

        private async Task<Dictionary<int, IEnumerable<IBaseTileModel>>> GetRecordingsTilesAsync(
            string tileType, string layoutKind, RecordingStatus recordingStatus)
        {
            var recordingTiles = new Dictionary<int, IEnumerable<IBaseTileModel>>();

            await UpdateRecordingsAppDataAsync();

            // The result is null when the cache has no list, and only recordings with both a
            // ProgramId and the requested status are kept.
            var recordingsTuples = (appDataContainer.Data.LocalPvrRecordings?.RecordingsList?
                .Where(r => r.ProgramId.HasValue && r.Status == recordingStatus)
                .Select(r => (r.ProgramId, r.RecordingId)))?
                .ToList();

            // The ProgramId null-forgiving access is sound because the Where above already
            // required HasValue.
            var recordingIds = recordingsTuples?
                .Select(i => i.ProgramId!.Value)?
                .ToList();

            if (recordingIds != null)
            {
                // All program ids go to the type pair creator and tile factory in one batch rather
                // than one call per recording.
                var typePairs = typePairCreator.GetTypePairs(recordingIds, tileType, layoutKind);
                var tileModels = (await tileModelFactory.CreateTileModelsAsync(typePairs)).ToList();

                foreach (var item in recordingsTuples)
                {
                    // Each recording id is paired with the tiles whose OriginEntityId equals its
                    // program id, which may be an empty list if the factory produced none for it.
                    recordingTiles[item.RecordingId] = tileModels.Where(t => t.OriginEntityId == item.ProgramId)?.ToList();
                }
            }

            return recordingTiles;
        }

        /// <summary>
        /// Returns true when the list is missing, there is no timestamp, or the timestamp plus 30
        /// minutes is earlier than server time. A last update at 10:00 checked at 10:31 therefore
        /// triggers a refetch.
        /// </summary>
        private bool CheckUpdateRecordingsAppData()
        {
            return appDataContainer.Data.LocalPvrRecordings.RecordingsList == null ||
                !appDataContainer.Data.LocalPvrRecordings.LastUpdateDate.HasValue ||
                (appDataContainer.Data.LocalPvrRecordings.LastUpdateDate?.AddMinutes(MinutesFromLastUpdate) < ServerTime.Now);
        }
    }
}

/*
 * Keeps a cached copy of the network PVR recordings and series recording orders in shared app
 * data, and answers lookups, tile lists, scheduling and deletions from it. Read paths first call
 * UpdateRecordingsAppDataAsync, which reloads from the PVR API only when the cache is missing or
 * older than 30 minutes, unless a reload is forced. Scheduling and series deletion force a reload
 * after a successful response, while a single deletion removes the cached entry in place. A static
 * semaphore shared by every instance serialises reloads and that in-place removal. Success and
 * failure branches are chosen by the response handler, which runs the given delegates.
 */
using Dordenor.Common;
using Dordenor.Video.Pvr;
using Dordenor.Video.Pvr.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Abstractions.Tiles;
using VellaTix.Sdk.Portable.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using RecordingType = Dordenor.Video.Pvr.Messages.RecordingType;

namespace VellaTix.Sdk.Portable.Services.Implementations;

public class NetworkPvrRecordingsManager : INetworkPvrRecordingsManager
{
    /// <summary>
    /// Page size for each recordings request; the reload fetches page 1, then each further page up
    /// to TotalPages one after another.
    /// </summary>
    private const int GetRecordingsLimit = 500;
    /// <summary>
    /// Cache age, in minutes, after which CheckUpdateRecordingsAppData reports the cached
    /// recordings as stale.
    /// </summary>
    private const int MinutesFromLastUpdate = 30;
    /// <summary>
    /// Key read from each recording order's conditions dictionary; its value becomes the key of the
    /// cached orders dictionary.
    /// </summary>
    private const string SeriesIdKey = "SeriesId";

    private readonly IAppDataContainer<CalleLinAppData> appDataContainer;
    private readonly IAlertService alertService;
    private readonly IPvrApiService pvrApiService;
    private readonly IResponseHandler responseHandler;
    private readonly IStringsService stringsService;
    private readonly ITileModelFactory tileModelFactory;
    private readonly ITypePairCreator typePairCreator;
    /// <summary>
    /// Static, so one lock covers all instances. SemaphoreSlim is not reentrant, so code that holds
    /// it must not call UpdateRecordingsAppDataAsync or it waits forever.
    /// </summary>
    private static readonly SemaphoreSlim semaphore = new(1, 1);

    public NetworkPvrRecordingsManager(
        IAppDataContainer<CalleLinAppData> appDataContainer,
        IPvrApiService pvrApiService,
        IAlertService alertService,
        IResponseHandler responseHandler,
        IStringsService stringsService,
        ITileModelFactory tileModelFactory,
        ITypePairCreator typePairCreator)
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
    /// Returns the cached recording whose ProgramId equals originEntityId, or the type's default
    /// when none is found, after a non-forced refresh.
    /// </summary>
    public async Task<GetRecordingsResponse.RecordingResult> GetRecordingDataAsync(int originEntityId)
    {
        var results = await GetRecordingsDataAsync(new List<int> { originEntityId });

        results.TryGetValue(originEntityId, out var result);

        return result;
    }

    /// <summary>
    /// A null id list returns every cached recording, keyed by ProgramId. forceReload is passed
    /// through to the refresh.
    /// </summary>
    public async Task<IDictionary<int, GetRecordingsResponse.RecordingResult>> GetRecordingsDataAsync(
        IEnumerable<int> originEntitiesIds, bool forceReload = false)
    {
        Dictionary<int, GetRecordingsResponse.RecordingResult> resultData = new();

        await UpdateRecordingsAppDataAsync(forceReload);

        // No id list gives every recording; an empty one none.
        if (originEntitiesIds == null || originEntitiesIds.Any())
        {
            // Recordings without a ProgramId are skipped because they cannot be keyed; Contains is
            // evaluated on the caller's sequence once per recording.
            var recording = appDataContainer.Data.Recordings?.RecordingsList?
                .Where(r => r != null && r.ProgramId != null && (originEntitiesIds == null || originEntitiesIds.Contains(r.ProgramId.Value)));

            if (recording != null)
            {
                foreach (var recordingResult in recording)
                {
                    // If two cached recordings share a ProgramId, the later one in the list wins.
                    resultData[recordingResult.ProgramId!.Value] = recordingResult;
                }
            }
        }

        return resultData;
    }

    /// <summary>
    /// Statuses are processed in the given order. For example, with [Recorded, Schedule] and 12
    /// tiles, if Recorded yields 15 tiles the Schedule status is never fetched and Take returns the
    /// first 12.
    /// </summary>
    public async Task<IEnumerable<IEpgAssetRecordingStatusModel>> GetRecordingTilesAsync(string layoutKind, IEnumerable<RecordingStatus> recordingStatuses, int numberOfTiles = 12)
    {
        List<IEpgAssetRecordingStatusModel> recordingTiles = new();

        foreach (var recordingStatus in recordingStatuses)
        {
            // Statuses after the limit is reached are not fetched; the result is cut to numberOfTiles.
            if (recordingTiles.Count >= numberOfTiles) break;

            // The "prg" tile type is passed to the type pair creator for every status. Each call
            // also runs the non-forced cache refresh.
            var modelToRecordingIdDict = await GetRecordingsTilesAsync("prg", layoutKind, recordingStatus);

            foreach (var recordingIdAndTile in modelToRecordingIdDict)
            {
                recordingTiles.AddRange(
                    recordingIdAndTile.Value
                        .OfType<IEpgAssetRecordingStatusModel>()
                        .Select(r =>
                        {
                            // The key is the RecordingId, taken from the dictionary built in
                            // GetRecordingsTilesAsync.
                            r.RecordingId = recordingIdAndTile.Key;
                            // Both flags come from the status being requested, not from the tile
                            // itself.
                            r.IsRecorded = recordingStatus == RecordingStatus.Recorded;
                            r.IsScheduled = recordingStatus == RecordingStatus.Schedule;

                            if (appDataContainer.Data.Recordings?.RecordingsList != null)
                            {
                                // The cached recording is found by RecordingId so that its order
                                // id can be copied onto the tile; without a match or an order id,
                                // RecordingOrderId is left as it was.
                                var recording = appDataContainer.Data.Recordings?.RecordingsList
                                    .FirstOrDefault(x => x.RecordingId == recordingIdAndTile.Key);

                                if (recording != null)
                                {
                                    if (recording.RecordingOrderId is not null)
                                    {
                                        r.RecordingOrderId = (int)recording.RecordingOrderId;
                                    }
                                }
                            }

                            return r;
                        }).ToList());
            }
        }

        return recordingTiles.Take(numberOfTiles);
    }

    /// <summary>
    /// Returns false unless the handler runs the success action, in which case it returns the API's
    /// success flag. The cached entry is removed directly instead of reloading every page.
    /// </summary>
    public async Task<bool> RemoveRecordingAsync(int recordingId)
    {
        var isRemoved = false;

        var response = await pvrApiService.DeleteRecordingAsync(new DeleteRecordingArgs
        {
            RecordingId = recordingId
        });

        await responseHandler.HandleAsync(response, async () =>
        {
            isRemoved = response.ApiResponse.Result.Success;

            var itemToDelete = appDataContainer.Data.Recordings.RecordingsList?.FirstOrDefault(r => r.RecordingId == recordingId);

            if (itemToDelete != null)
            {
                // Taken so that the removal cannot overlap a reload that is replacing
                // RecordingsList.
                await semaphore.WaitAsync();

                appDataContainer.Data.Recordings.RecordingsList!.Remove(itemToDelete);

                semaphore.Release();
            }
        });

        return isRemoved;
    }

    /// <summary>
    /// Deleting an order may remove several recordings, depending on deleteRecordingType, so the
    /// whole cache is reloaded instead of patched.
    /// </summary>
    public async Task<bool> RemoveRecordingSeriesAsync(int recordingOrderId, DeleteRelatedRecording deleteRecordingType)
    {
        var isRemoved = false;

        var response = await pvrApiService.DeleteRecordingOrderAsync(new DeleteRecordingOrderArgs
        {
            RecordingOrderId = recordingOrderId,
            DeleteRelatedRecordings = deleteRecordingType
        });

        await responseHandler.HandleAsync(response, async () =>
        {
            isRemoved = response.ApiResponse.Result.Success;

            // Forced reload inside the success action, so the cache reflects the server after the
            // order is gone.
            await UpdateRecordingsAppDataAsync(forceReload: true);
        });

        return isRemoved;
    }

    /// <summary>
    /// Returns null for a null identifier, and also when the handler runs neither delegate.
    /// </summary>
    public async Task<ScheduleRecordingResult> ScheduleRecordingAsync(
        ExternalEntityIdentifier recordingExternalEntityId)
    {
        ScheduleRecordingResult scheduleRecordingResult = null;

        if (recordingExternalEntityId is null)
        {
            return scheduleRecordingResult;
        }

        var response = await pvrApiService.ScheduleRecordingAsync(new ScheduleRecordingArgs
        {
            EpgId = recordingExternalEntityId
        });

        // The second delegate is the failure branch. It keeps the server's message codename and
        // treats a missing result as Success = false.
        await responseHandler.HandleAsync(response, async () =>
            {
                scheduleRecordingResult = new ScheduleRecordingResult
                {
                    RecordingId = response.ApiResponse.RecordingId,
                    Success = response.ApiResponse.Result.Success,
                };

                // Forced reload so that the new scheduled recording appears in the cache and in
                // later tile lists.
                await UpdateRecordingsAppDataAsync(forceReload: true);
            },
            async () =>
                scheduleRecordingResult = new ScheduleRecordingResult
                {
                    MessageCodename = response.ApiResponse?.Result?.MessageCodename,
                    Success = response.ApiResponse?.Result?.Success ?? false
                });

        return scheduleRecordingResult;
    }

    /// <summary>
    /// Unlike ScheduleRecordingAsync, this always returns an object; for a null identifier it holds
    /// only default values.
    /// </summary>
    public async Task<ScheduleSeriesRecordingResult> ScheduleSeriesRecordingAsync(ExternalEntityIdentifier recordingExternalEntityId)
    {
        ScheduleSeriesRecordingResult scheduleSeriesRecordingResult = new();

        if (recordingExternalEntityId is null)
        {
            return scheduleSeriesRecordingResult;
        }

        var response = await pvrApiService.ScheduleSeriesRecordingAsync(new ScheduleSeriesRecordingArgs
        {
            EpisodeIdOfSeries = recordingExternalEntityId
        });

        await responseHandler.HandleAsync(response, async () =>
            {
                scheduleSeriesRecordingResult.RecordingOrderId = response.ApiResponse.RecordingOrderId;
                scheduleSeriesRecordingResult.Success = response.ApiResponse.Result.Success;

                await UpdateRecordingsAppDataAsync(forceReload: true);
            },
            async () =>
            {
                scheduleSeriesRecordingResult.MessageCodename = response.ApiResponse?.Result?.MessageCodename;
                scheduleSeriesRecordingResult.Success = response.ApiResponse?.Result?.Success ?? false;
            });

        return scheduleSeriesRecordingResult;
    }

    /// <summary>
    /// Asks only for recordings that are recorded, or scheduled with a stop time already past, and
    /// returns the dialog answer. For example, a scheduled recording ending in the future returns
    /// true with no dialog.
    /// </summary>
    public async Task<bool> IsRemoveRecordingConfirmedAsync(IAssetRecordingManagmentModel asset)
    {
        var confirmRequired = true;

        if (asset.IsRecorded || (asset.IsScheduled && asset.Stop < ServerTime.Now))
        {
            confirmRequired = await alertService.DisplayAlertAsync(
                stringsService.Format("sdk.removeRecording"),
                stringsService.Format("sdk.recordDeleteQuestion", new { asset.Title }),
                stringsService.Format("sdk.remove"),
                stringsService.Format("sdk.cancel"));
        }

        return confirmRequired;
    }

    /// <summary>
    /// Requests only visible episode recordings, one page of GetRecordingsLimit entries, starting
    /// at page 1 by default.
    /// </summary>
    private async Task<ApiResponseWrapper<GetRecordingsV2Response>> GetRecordingsResultsInternalAsync(int pageNumber = 1) =>
        await pvrApiService.GetRecordingsAsync(new GetRecordingsV2Args
        {
            Page = pageNumber,
            Limit = GetRecordingsLimit,
            RecordingFlags = RecordingFlags.Visible,
            RecordingType = RecordingType.Episode
        });

    private async Task<ApiResponseWrapper<GetRecordingOrdersResponse>> GetRecordingOrdersResultsInternalAsync() =>
        await pvrApiService.GetRecordingOrdersAsync(new GetRecordingOrdersArgs());

    private async Task UpdateRecordingsAppDataAsync(bool forceReload = false)
    {
        List<ApiResponseWrapper<GetRecordingsV2Response>> recordingResponses = new();

        Dictionary<int, GetRecordingsResponse.RecordingResult> recordingsResults = new();
        Dictionary<string, GetRecordingOrdersResponse.RecordingOrderResult> recordingOrdersResults = new();

        // Captured before waiting on the lock. It is the reference point for promoting past
        // scheduled recordings.
        var now = ServerTime.Now;

        await semaphore.WaitAsync();

        try
        {
            // This return sits inside the try block, so the finally still releases the semaphore.
            if (!CheckUpdateRecordingsAppData() && !forceReload) return;

            var firstRecordingResult = await GetRecordingsResultsInternalAsync();

            // Only StatusCode None continues. Any other code, or a missing body, leaves the
            // existing cache and its timestamp untouched.
            if (firstRecordingResult.StatusCode != RequestStatusCode.None
                || firstRecordingResult.ApiResponse == null) return;

            recordingResponses.Add(firstRecordingResult);

            // For example, TotalPages 3 fetches pages 2 and 3 in sequence. Missing pagination
            // gives 0, so only page 1 is used.
            var totalPages = firstRecordingResult.ApiResponse?.Pagination?.TotalPages ?? 0;

            if (totalPages > 1)
            {
                for (var i = 2; i <= totalPages; i++)
                {
                    recordingResponses.Add(await GetRecordingsResultsInternalAsync(i));
                }
            }

            var ordersResponse = await GetRecordingOrdersResultsInternalAsync();

            // The handler tasks for all pages and the orders are collected and awaited together
            // before the cache is written.
            IParallelTaskService parallelTaskService = new ParallelTaskService();

            // Pages with no recordings are skipped entirely.
            foreach (var response in recordingResponses.Where(r => r != null && r.ApiResponse?.Recordings?.Any() == true))
            {
                parallelTaskService.AddTask(responseHandler.HandleAsync(response, apiSuccessAction: () =>
                {
                    foreach (var recordingResult in response.ApiResponse?.Recordings ?? Array.Empty<GetRecordingsResponse.RecordingResult>())
                    {
                        if (recordingResult.ProgramId != null)
                        {
                            // A scheduled recording whose stop time is before now is stored as
                            // Recorded, so status filters treat it as finished.
                            if (recordingResult.Status == RecordingStatus.Schedule && recordingResult.Stop < now)
                            {
                                recordingResult.Status = RecordingStatus.Recorded;
                            }

                            // Keyed by ProgramId, so recordings of the same program collapse to
                            // the last one seen across pages. Entries without a ProgramId are
                            // dropped.
                            recordingsResults[(int)recordingResult.ProgramId] = recordingResult;
                        }
                    }
                }));
            }

            parallelTaskService.AddTask(responseHandler.HandleAsync(ordersResponse, apiSuccessAction: () =>
            {
                foreach (var order in ordersResponse.ApiResponse.RecordingOrders)
                {
                    // Orders are indexed by the SeriesId condition value; an order without
                    // conditions or without that key is left out, and a repeated series id keeps
                    // the later order.
                    IDictionary<string, object> recordingOrderConditions = (Dictionary<string, object>)order.RecordingOrderConditions;

                    if (recordingOrderConditions != null &&
                        recordingOrderConditions.TryGetValue(SeriesIdKey, out var orderSeriesId))
                    {
                        recordingOrdersResults[(string)orderSeriesId] = order;
                    }
                }
            }));

            // The shared cache is written only after every handler task has finished.
            await parallelTaskService.WaitForAllAsync();

            // The list is replaced wholesale. If no success action ran, it becomes empty and the
            // timestamp is still updated, so the next reload waits 30 minutes unless forced.
            appDataContainer.Data.Recordings.RecordingsList = recordingsResults.Select(r => r.Value).ToList();
            // Set after fetching rather than from now, so the 30-minute window starts when the
            // reload finishes.
            appDataContainer.Data.Recordings.LastUpdateDate = ServerTime.Now;
            appDataContainer.Data.Recordings.RecordingsOrders = recordingOrdersResults;
        }
        finally
        {
            semaphore.Release();
        }
    }

    /// <summary>
    /// Returns tiles keyed by RecordingId, each matched to its recording by OriginEntityId equal to
    /// the recording's ProgramId.
    /// </summary>
    private async Task<IDictionary<int, IEnumerable<IBaseTileModel>>> GetRecordingsTilesAsync(
        string tileType,
        string layoutKind,
        RecordingStatus recordingStatus)
    {
        Dictionary<int, IEnumerable<IBaseTileModel>> result = new();

        // Non-forced refresh; stale or missing data is reloaded before filtering by status.
        await UpdateRecordingsAppDataAsync();

        var recordingItems = appDataContainer.Data.Recordings?.RecordingsList?
            .Where(r => r?.ProgramId != null && r.Status == recordingStatus)
            .Select(r => new { r.ProgramId, r.RecordingId }).ToList();

        var recordingsIds = recordingItems?.Select(i => i.ProgramId!.Value).ToList();

        if (recordingsIds != null)
        {
            var typePairs = typePairCreator.GetTypePairs(recordingsIds, tileType, layoutKind);

            var tileModels = (await tileModelFactory.CreateTileModelsAsync(typePairs)).ToList();

            foreach (var item in recordingItems!)
            {
                // An item whose ProgramId produced no tile maps to an empty list. A repeated
                // RecordingId overwrites the earlier entry.
                result[item.RecordingId] = tileModels.Where(t => t.OriginEntityId == item.ProgramId)?.ToList();
            }
        }

        return result;
    }

    /// <summary>
    /// Stale when nothing is cached, no timestamp exists, or the age exceeds the limit. For
    /// example, data from 10:00 is reloaded by the first call after 10:30.
    /// </summary>
    private bool CheckUpdateRecordingsAppData() => appDataContainer.Data.Recordings.RecordingsList == null ||
                                                   appDataContainer.Data.Recordings.LastUpdateDate == null ||
                                                   ServerTime.Now >
                                                   appDataContainer.Data.Recordings.LastUpdateDate?.AddMinutes(
                                                       MinutesFromLastUpdate);
}

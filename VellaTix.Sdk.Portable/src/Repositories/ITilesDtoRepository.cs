/*
 * Syncs tiles, continue-watching contents, recordings and filtered tiles, and reads tiles back
 * from Realm. It also downloads categories, advanced filters and recommendation tile ids,
 * schedules single, local and series recordings, removes them, and reads series details as tile
 * args.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Contracts.Messages.AdvancedFilters;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Models;
using Realms;

namespace VellaTix.Sdk.Portable.Repositories
{
    public interface ITilesDtoRepository
    {
        /// <summary>
        /// contentsIds defaults to null.
        /// </summary>
        Task SyncContinueContentsAsync(IList<int> contentsIds = null);

        Task SyncTilesAsync(IList<BaseTileArgs> requestedTilesArgs, bool forceCheckFingerprint = false, CancellationToken cancellationToken = default);

        /// <summary>
        /// Both Find methods take an optional realm defaulting to null and return their results
        /// paired in a RealmItemPair.
        /// </summary>
        RealmItemPair<IList<RealmObject>> FindTilesFromDb(IList<BaseTileArgs> tileArgs, Realm dtoRealm = null);

        RealmItemPair<RealmObject> FindTileFromDb(string tileId, Realm realm = null);

        Task SyncRecordingsAsync();

        /// <summary>
        /// This sync returns a string, while the other Sync calls here return a bare Task.
        /// </summary>
        Task<string> SyncFilterTilesAsync(FilterTilesV2Args args);

        Task<IList<TileCategory>> DownloadCategoriesAsync(GetCategoriesArgs args);

        Task<IList<AdvancedFilterResponse>> DownloadAdvancedFiltersAsync(GetFilterArgs args);

        Task<IList<BaseTileArgs>> DownloadRecommendationTileIdsAsync(string tileId, string toplistCodename);

        Task<ScheduleRecordingResult> ScheduleRecordingAsync(ExternalEntityIdentifier recordingExternalEntityId);

        /// <summary>
        /// Only the local variant takes forceSchedule.
        /// </summary>
        Task<ScheduleRecordingResult> ScheduleLocalRecordingAsync(ExternalEntityIdentifier recordingExternalEntityId, bool forceSchedule);

        Task<ScheduleSeriesRecordingResult> ScheduleSeriesRecordingAsync(ExternalEntityIdentifier recordingExternalEntityId);

        /// <summary>
        /// Removals return an unnamed tuple of a bool and an int, so callers read Item1 and Item2.
        /// </summary>
        Task<(bool, int)> RemoveRecordingAsync(int recordingId);

        Task<(bool, int)> RemoveLocalRecordingAsync(int recordingId);

        /// <summary>
        /// Series removal returns only a bool and takes a DeleteRelatedRecording choice.
        /// </summary>
        Task<bool> RemoveRecordingSeriesAsync(int recordingOrderId, DeleteRelatedRecording deleteRecordingType);

        /// <summary>
        /// forceReload defaults to false.
        /// </summary>
        Task<List<BaseTileArgs>> GetSeriesDetailsDtoAsync(string assetId, bool forceReload = false);
    }
}

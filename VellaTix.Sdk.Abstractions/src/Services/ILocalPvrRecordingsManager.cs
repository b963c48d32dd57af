using System.Collections.Generic;
using System.Threading.Tasks;
using Dordenor.Video.Pvr.Messages;
using Dordenor.Common;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.Abstractions.Services
{
    /// <summary>
    /// Recordings kept on the device, as opposed to INetworkPvrRecordingsManager, which has series
    /// scheduling and removal.
    /// </summary>
    public interface ILocalPvrRecordingsManager
    {
        /// <summary>
        /// Gets information about recording associated with origin entity
        /// </summary>
        /// <param name="originEntityId">Origin Entity id.</param>
        Task<GetRecordingsResponse.RecordingResult> GetRecordingDataAsync(int originEntityId);

        /// <summary>
        /// Gets information about all user's recordings or recordings associated with origin entities.
        /// </summary>
        /// <param name="originEntitiesIds">Origin Entities ids from which recordings information should be retrieved.
        /// If null is passed, information about all recordings is returned</param>
        /// <param name="forceReload">Indicates whether recordings data should be reloaded from backend</param>
        Task<IDictionary<int, GetRecordingsResponse.RecordingResult>> GetRecordingsDataAsync(IEnumerable<int> originEntitiesIds = null, bool forceReload = false);

        /// <summary>
        /// Gets list of tiles of origin entity with recording assets
        /// </summary>
        /// <param name="layoutKind">Tile layout kind</param>
        /// <param name="numberOfTiles">Number of tiles to get</param>
        Task<IEnumerable<IEpgAssetRecordingStatusModel>> GetRecordingTilesAsync(string layoutKind, int numberOfTiles = 12);

        /// <summary>
        /// Schedules the recording of an asset.
        /// This is the base recording method, if subscription exists, than it is the same as a series recording.
        /// If Schedule is proceeded when an asset is recorded it may result in creating a copy of a recording.
        /// To prevent this behavior one needs to pass "forceSchedule" flag.
        /// </summary>
        /// <param name="recordingExternalEntityId">External Entity id</param>
        /// <param name="forceSchedule">Force schedule even if already scheduled. 
        /// If true queue it for removal and create a new one (ignored for networkPvr recordings).</param>
        Task<ScheduleRecordingResult> ScheduleRecordingAsync(ExternalEntityIdentifier recordingExternalEntityId, bool forceSchedule);

        /// <summary>
        /// Schedules removal of a recording
        /// </summary>
        /// <param name="recordingId">Recording id</param>
        Task<bool> RemoveRecordingAsync(int recordingId);

        /// <summary>
        /// Checks if removal should be confirmed by user.
        /// Confirmation switch questions are available in settings
        /// </summary>
        Task<bool> IsRemoveRecordingConfirmedAsync(IAssetRecordingManagmentModel asset);
    }
}

using System.Collections.Generic;
using System.Threading.Tasks;
using Dordenor.Video.Pvr.Messages;
using Dordenor.Common;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.Abstractions.Services
{
    /// <summary>
    /// Network recordings allow only one recording per asset and one series per asset entity.
    /// </summary>
    public interface INetworkPvrRecordingsManager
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
        /// Schedules the recording of an asset.
        /// In case of Network Pvr Recordings, only single recording should be created.
        /// When recording of particular series is scheduled it does not return "Already scheduled" error,
        /// When Scheduled is proceeded for the series already subscribed, operation will return "Already subscribed" error.
        /// </summary>
        /// <param name="recordingExternalEntityId">External Entity id</param>
        Task<ScheduleRecordingResult> ScheduleRecordingAsync(ExternalEntityIdentifier recordingExternalEntityId);

        /// <summary>
        /// Schedules the recording of a whole series related to an asset.
        /// In case of Network Pvr Recordings, the series for asset entity is/should be only one.
        /// </summary>
        /// <param name="recordingExternalEntityId">External Entity id</param>
        Task<ScheduleSeriesRecordingResult> ScheduleSeriesRecordingAsync(ExternalEntityIdentifier recordingExternalEntityId);

        /// <summary>
        /// Schedules removal of a recording
        /// </summary>
        /// <param name="recordingId">Recording id</param>
        Task<bool> RemoveRecordingAsync(int recordingId);

        /// <summary>
        /// Schedules removal of a series of recordings
        /// </summary>
        /// <param name="recordingOrderId">Recording order id</param>
        /// <param name="deleteRecordingType">Backend defined operation for existing recordings</param>
        Task<bool> RemoveRecordingSeriesAsync(int recordingOrderId, DeleteRelatedRecording deleteRecordingType);

        /// <summary>
        /// Checks if removal should be confirmed by user.
        /// Confirmation switch questions are available in settings
        /// </summary>
        Task<bool> IsRemoveRecordingConfirmedAsync(IAssetRecordingManagmentModel asset);

        /// <summary>
        /// Gets list of tiles of origin entity with recording assets for particular recording status
        /// </summary>
        /// <param name="layoutKind">Tile layout kind</param>
        /// <param name="recordingStatuses">List of network recording statuses of an asset. 
        /// Available statuses: Available, Scheduled, Recording, Recorded</param>
        /// <param name="numberOfTiles">Number of tiles to get</param>
        Task<IEnumerable<IEpgAssetRecordingStatusModel>> GetRecordingTilesAsync(string layoutKind, IEnumerable<RecordingStatus> recordingStatuses, int numberOfTiles = 12);
    }
}

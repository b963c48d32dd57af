/*
 * Schedules network PVR recordings for EPG programs and keeps the recording flags on program and
 * player models in step with the server. SetRecordAsync asks the network PVR manager to schedule
 * one program. It puts the outcome into a result object and into the player's current asset, then
 * broadcasts an update message and shows a toast. CheckIfCanRecordAsync refreshes recordings data,
 * reads the recorded and scheduled tiles and builds a per-program permission map.
 * UpdateRecordingInfoAsync combines that map with per-origin recording statuses to set IsRecorded,
 * IsScheduled and CanRecord on each asset, and does nothing when network PVR is disabled in
 * configuration.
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
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Tiles.Models;
using Dordenor.Common;
using Dordenor.Video.Pvr.Messages;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Services.Implementations
{
    public class RecordingManagerOnEpgPlayer : IRecordingManagerOnEpgPlayer
    {
        protected readonly ICatchupPermissionService catchupPermissionService;
        protected readonly IPlayerManagerServiceXf playerManagerService;
        protected readonly IRecordingErrorManager recordingErrorManager;
        protected readonly IRecordingPermissionService recordingPermissionService;
        protected readonly INetworkPvrRecordingsManager networkPvrRecordingsManager;
        protected readonly IStringsService stringsService;
        protected readonly IToastService toastService;
        protected readonly IConfigurationContainer<TalladexSdkConfiguration> configurationContainer;

        public RecordingManagerOnEpgPlayer(
            IConfigurationContainer<TalladexSdkConfiguration> configurationContainer,
            ICatchupPermissionService catchupPermissionService,
            IPlayerManagerServiceXf playerManagerService,
            IRecordingErrorManager recordingErrorManager,
            IRecordingPermissionService recordingPermissionService,
            INetworkPvrRecordingsManager networkPvrRecordingsManager,
            IStringsService stringsService,
            IToastService toastService)
        {
            this.catchupPermissionService = catchupPermissionService;
            this.playerManagerService = playerManagerService;
            this.recordingErrorManager = recordingErrorManager;
            this.recordingPermissionService = recordingPermissionService;
            this.networkPvrRecordingsManager = networkPvrRecordingsManager;
            this.stringsService = stringsService;
            this.toastService = toastService;
            this.configurationContainer = configurationContainer;
        }

        /// <summary>
        /// Only the codename is sent to the scheduler; stop is used afterwards to decide whether
        /// success means recorded or scheduled.
        /// </summary>
        public async Task<RecordingModelInfo> SetRecordAsync(string codename, DateTimeOffset start, DateTimeOffset stop)
        {
            var returnValue = new RecordingModelInfo();
            var setRecordResult = await networkPvrRecordingsManager.ScheduleRecordingAsync(new ExternalEntityIdentifier { Codename = codename });

            // A null result returns the newly created model without setting any flag.
            if (setRecordResult == null)
            {
                return returnValue;
            }

            if (setRecordResult.Success)
            {
                string toastMessage = string.Empty;

                // A program whose stop lies before server time has already aired, so success
                // counts as recorded: stop 10:00 with server time 10:30 sets IsRecorded, while
                // stop 11:00 sets IsScheduled.
                if (stop < ServerTime.Now)
                {
                    returnValue.IsRecorded = setRecordResult.Success;
                    toastMessage = "sdk.programWasRecorded";
                }
                else
                {
                    returnValue.IsScheduled = setRecordResult.Success;
                    toastMessage = "sdk.programSetToRecord";
                }

                // After success the program is either recorded or scheduled, so it is no longer
                // offered for recording.
                returnValue.CanRecord = false;

                var playerModel = playerManagerService.Resolve<IPlayerModelUpdater>()?.Model;
                var assetModel = playerModel?.AssetDetails as TalladexAssetModel;

                // The player's asset is only updated when it is the same program, so an open
                // player shows the new flags without reloading.
                if (assetModel != null && assetModel.Codename == codename)
                {
                    assetModel.IsRecorded = returnValue.IsRecorded;
                    assetModel.IsScheduled = returnValue.IsScheduled;
                    assetModel.CanRecord = returnValue.CanRecord;
                }

                // Subscribers registered for this message from this sender type refresh their
                // recording state.
                MessagingCenter.Send(this, "UpdateRecordingInfo");

                var toastText = stringsService.Format(toastMessage);
                toastService.ShowToast(toastText);
            }
            else
            {
                // After the error manager handles the message codename, CanRecord is set true so
                // the program is still offered for recording.
                await recordingErrorManager.HandleErrorAsync(setRecordResult.MessageCodename, null);
                returnValue.CanRecord = true;
                return returnValue;
            }

            return returnValue;
        }

        public async Task<Dictionary<string, bool>> CheckIfCanRecordAsync(IEnumerable<IEpgAssetPermissionModel> programList)
        {
            var returnValue = new Dictionary<string, bool>();

            // With a null list or network PVR disabled the map is empty, so in
            // UpdateRecordingInfoAsync every lookup misses and CanRecord ends up false.
            if (programList == null || !configurationContainer.Configuration.IsNetworkPvrEnabled)
            {
                return returnValue;
            }

            // Refreshes recordings data before the tiles are read; the returned value is not used
            // here.
            await networkPvrRecordingsManager.GetRecordingsDataAsync(null, false);

            var recordingTiles = (await networkPvrRecordingsManager.GetRecordingTilesAsync("recording-asset", new List<RecordingStatus>
            {
                RecordingStatus.Recorded,
                RecordingStatus.Scheduled
            }, 12)).OfType<RecordingTileModel>().ToList();

            foreach (var item in programList)
            {
                // Programs already among the recorded or scheduled tiles get false without a
                // permission check; the rest are decided by the network PVR permission service. A
                // repeated Id overwrites its earlier entry.
                var alreadyRecorded = recordingTiles.Any(r => r.Id == item.Id);
                if (alreadyRecorded)
                {
                    returnValue[item.Id] = !alreadyRecorded;
                }
                else
                {
                    returnValue[item.Id] = CheckRecordingPermission(item);
                }
            }

            return returnValue;
        }

        private bool CheckRecordingPermission(IEpgAssetPermissionModel asset)
        {
            return recordingPermissionService.CheckNetworkPvrPermission(asset);
        }

        public async Task UpdateRecordingInfoAsync(IEnumerable<IEpgAssetPermissionModel> assets, CancellationToken token = default)
        {
            if (configurationContainer.Configuration.IsNetworkPvrEnabled && assets?.Any() == true)
            {
                var originIds = assets.Select(a => a.OriginEntityId).ToList();

                // The permission map is built on a thread-pool thread and completes before the
                // per-origin status request starts.
                var permissions = await Task.Run(() => CheckIfCanRecordAsync(assets));

                var networkPvrRecordings = await networkPvrRecordingsManager.GetRecordingsDataAsync(originIds, false);

                // Cancellation is checked only after both requests and before any asset is
                // changed, so a cancelled call leaves every asset untouched.
                token.ThrowIfCancellationRequested();

                Dordenor.Video.Pvr.Messages.GetRecordingsResponse.RecordingResult networkPvrRecording = null;
                bool canRecord = false;

                foreach (var asset in assets)
                {
                    // On a miss, TryGetValue resets its out variable to the default, so an asset
                    // absent from a map gets canRecord false or a null recording (neither recorded
                    // nor scheduled).
                    permissions?.TryGetValue(asset.Id, out canRecord);
                    networkPvrRecordings?.TryGetValue(asset.OriginEntityId, out networkPvrRecording);

                    asset.IsRecorded = networkPvrRecording?.Status == RecordingStatus.Recorded;
                    asset.IsScheduled = networkPvrRecording?.Status == RecordingStatus.Scheduled;
                    // Recording needs permission and neither status: with permission true and
                    // status Scheduled, CanRecord is false.
                    asset.CanRecord = canRecord && !asset.IsRecorded && !asset.IsScheduled;
                }
            }
        }
    }
}

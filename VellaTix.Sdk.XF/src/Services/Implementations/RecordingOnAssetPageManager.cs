/*
 * Handles the record, cancel and delete actions on an asset page for network, series and local
 * recordings. Each action calls the tiles repository. On success it updates the stored
 * AssetLiveData flags (IsScheduled, IsRecorded, RecordingId and related fields), switches the
 * caller's icon-visibility object to the buttons for the next possible action, and shows a
 * localized toast. On failure it hands the server's message codename to the recording error
 * manager or shows an unhandled-exception toast with the status code. Single-recording removals
 * may first ask the user to confirm through an alert, and SetRecordingVisibility derives the
 * network icon state from the stored flags and the network PVR configuration switch.
 */
using System;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.Portable.Repositories;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Portable.RealmDb;
using VellaTix.Sdk.Portable.Repositories.LiveData;
using VellaTix.Sdk.Portable.Utils;
using VellaTix.Sdk.Abstractions.Utils;

namespace VellaTix.Sdk.XF.Services.Implementations
{
    public class RecordingOnAssetPageManager : IRecordingOnAssetPageManager
    {
        private readonly IAlertService alertService;
        private readonly IAppDataContainer<CalleLinAppData> appDataContainer;
        private readonly IRecordingErrorManager recordingErrorManager;
        private readonly IStringsService stringsService;
        private readonly ITilesDtoRepository tilesDtoRepository;
        private readonly IToastService toastService;
        private readonly ILiveDataDb liveDataDb;
        private readonly ILiveDataPermissions liveDataPermissions;
        private readonly IConfigurationContainer<TalladexSdkConfiguration> configurationContainer;
        private readonly IUserManager userManager;
        /// <summary>
        /// Used only by ScheduleLocalRecordingAsync: a programme starting within 30 minutes of the
        /// current server time gets a warning toast instead of the normal confirmation.
        /// </summary>
        private readonly TimeSpan halfHour = new TimeSpan(0, 30, 0);
        /// <summary>
        /// Every start and stop comparison in this class uses serverTime.Now as the current moment.
        /// </summary>
        private readonly IServerTime serverTime;

        public RecordingOnAssetPageManager(IAlertService alertService,
            IAppDataContainer<CalleLinAppData> appDataContainer,
            IUserManager userManager,
            IRecordingErrorManager recordingErrorManager,
            IStringsService stringService,
            ITilesDtoRepository tilesDtoRepository,
            ISettingsManager settingsManager,
            IToastService toastService,
            ILiveDataDb liveDataDb,
            ILiveDataPermissions liveDataPermissions,
            IConfigurationContainer<TalladexSdkConfiguration> configurationContainer,
            IServerTime serverTime)

        {
            this.alertService = alertService;
            this.appDataContainer = appDataContainer;
            this.recordingErrorManager = recordingErrorManager;
            this.stringsService = stringService;
            this.tilesDtoRepository = tilesDtoRepository;
            this.toastService = toastService;
            this.liveDataDb = liveDataDb;
            this.liveDataPermissions = liveDataPermissions;
            this.configurationContainer = configurationContainer;
            this.serverTime = serverTime;
            this.userManager = userManager;
        }

        /// <summary>
        /// Returns true when the schedule succeeded: for an ended programme (recorded at once) and
        /// for a future or on-air one.
        /// </summary>
        public async Task<bool> ScheduleRecordingActionAsync(string assetId,
            INetworkPvrIconVisibility iconVisibility)
        {
            var returnValue = false;
            // The server request carries only the originEntityId that IdUtils.GetTileIdType
            // extracts from assetId, while the full assetId is still used for the local lookup
            // below.
            var result = await tilesDtoRepository.ScheduleRecordingAsync(new VellaTix.Sdk.Abstractions.Contracts.Messages.ExternalEntityIdentifier
            {
                Id = IdUtils.GetTileIdType(assetId).originEntityId
            });

            if (result.Success)
            {
                string messageKey;

                // The using declaration keeps the found handle alive until the success block ends,
                // so the realm and asset stay usable while the transaction below runs.
                using var realmAsset = liveDataDb.Find<AssetLiveData>(assetId);
                var (realm, asset) = realmAsset;

                // Reaching this point means the server accepted the schedule but nothing is stored
                // locally, so the method reports false even though the request succeeded.
                if (asset is null)
                {
                    Logger.Break("This shouldn't happen");
                    return false;
                }

                // Asset properties are changed inside this write transaction; if the block is left
                // before Commit, disposing the transaction discards the changes.
                using var transaction = realm.BeginWrite();

                asset.RecordingId = result.RecordingId;

                var currentDate = serverTime.Now;
                // Worked case: with Stop at 20:00 and server time 20:05 the programme has ended,
                // so it counts as already recorded and the delete-recording icon shows. With Stop
                // at 21:00 it becomes scheduled. A Stop exactly equal to now also takes the
                // scheduled branch.
                if (asset.Stop < currentDate)
                {
                    iconVisibility.IsDeleteScheduleRecordVisible = false;
                    iconVisibility.IsDeleteNetworkRecordingVisible = true;
                    iconVisibility.IsScheduleNetworkRecordVisible = false;
                    returnValue = true;
                    messageKey = "sdk.programWasRecorded";
                    asset.IsRecorded = true;
                }
                else
                {
                    iconVisibility.IsDeleteScheduleRecordVisible = true;
                    iconVisibility.IsDeleteNetworkRecordingVisible = false;
                    iconVisibility.IsScheduleNetworkRecordVisible = false;
                    returnValue = true;
                    messageKey = "sdk.programSetToRecord";
                    asset.IsScheduled = true;
                }

                // The flags are committed before the toast is built. The transaction and the found
                // handle are disposed by their using declarations when the block ends.
                transaction.Commit();
                
                var toastMessage = stringsService.Format(messageKey);
                
                toastService.ShowToast(toastMessage);
            }
            else
            {
                 // On failure the local data and icons are left as they were, and the returned
                 // value stays false.
                 await recordingErrorManager.HandleErrorAsync(result.MessageCodename);
            }

            return returnValue;
        }

        /// <summary>
        /// Cancels a network schedule or deletes a network recording, confirming first where
        /// needed, and returns true only when the server accepted the removal.
        /// </summary>
        public async Task<bool> RemoveRecordingActionAsync(string assetId, INetworkPvrIconVisibility iconVisibility)
        {
            using var realmAsset = liveDataDb.Find<AssetLiveData>(assetId);
            var asset = realmAsset.Item;
            AssetType assetType;

            if (asset is null)
            {
                Logger.Break("That shouldn't happen");
                return false;
            }

            // RecordingId is captured before any await and is what the server call below receives.
            var recordingId = asset.RecordingId;

            // If the user declines the confirmation, the method returns false without contacting
            // the server.
            var result = await IsRemoveNetworkRecordingConfirmedAsync(asset);

            if (!result)
                return false;

            var (isResultValid, statusCode) = await tilesDtoRepository.RemoveRecordingAsync(recordingId);

            if (isResultValid)
            {
                iconVisibility.IsDeleteNetworkRecordingVisible = false;
                iconVisibility.IsDeleteScheduleRecordVisible = false;
                iconVisibility.IsScheduleNetworkRecordVisible = true;
                string key = null;
                // Default for the case where the update callback does not run; the callback
                // overwrites it with the type computed from Start, Stop and the current server
                // time.
                assetType = AssetType.Past;

                liveDataDb.Update<AssetLiveData>(assetId, assetLiveData =>
                {
                    assetLiveData.IsScheduled = false;
                    assetLiveData.IsRecorded = false;

                    // The toast key depends on whether the programme is past, on air or future at
                    // this moment, as classified by EpgUtil.GetAssetType.
                    assetType = EpgUtil.GetAssetType(serverTime.Now, assetLiveData.Start, assetLiveData.Stop);
                });

                // Any other AssetType value leaves key null, and it is passed to Format as is.
                switch (assetType)
                {
                    case AssetType.Past:
                        key = "sdk.npvrCancelRecordingToastPast";
                        break;
                    case AssetType.OnAir:
                        key = "sdk.npvrCancelRecordingToastCurrent";
                        break;
                    case AssetType.Future:
                        key = "sdk.npvrCancelRecordingToastFuture";
                        break;
                }

                var toastMessage = stringsService.Format(key);

                toastService.ShowToast(toastMessage);

                return true;
            }
            else
            {
                // The repository's status code is passed as a named value for the localized
                // message to include.
                var toastMessage = stringsService.Format("sdk.unhandledException", new { statusCode });
                toastService.ShowToast(toastMessage);
            }

            return false;
        }

        /// <summary>
        /// Does nothing unless IsSeriesRecordingEnabled is set. The server request is keyed by the
        /// asset's Codename rather than by an asset id.
        /// </summary>
        public async Task<bool> ScheduleSeriesRecordingActionAsync(AssetLiveData asset,
            INetworkPvrIconVisibility iconVisibility)
        {
            var result = false;

            if (!asset.IsSeriesRecordingEnabled)
                return result;

            var responseDate = await tilesDtoRepository.ScheduleSeriesRecordingAsync(new VellaTix.Sdk.Abstractions.Contracts.Messages.ExternalEntityIdentifier
            {
                Codename = asset.Codename
            });

            // A null response counts as failure and returns false without calling the error
            // manager.
            if (responseDate is null)
                return result;

            if (responseDate.Success)
            {
                // Stores the order id that RemoveRecordingSeriesActionAsync later sends when the
                // series schedule is cancelled.
                asset.RecordingOrderId = responseDate.RecordingOrderId;
                asset.IsSeriesScheduled = responseDate.Success;
                result = true;
            }
            else
            {
                 await recordingErrorManager.HandleErrorAsync(responseDate.MessageCodename);
            }

            return result;
        }

        public async Task<bool> RemoveRecordingSeriesActionAsync(AssetLiveData asset,
            INetworkPvrIconVisibility iconVisibility)
        {
            var result = false;
            // A missing RecordingOrderId is sent as 0, together with the
            // DeleteRelatedRecording.RemoveSchedule option. On failure no toast is shown and false
            // is returned, and no local flags are changed in either case.
            if (await tilesDtoRepository.RemoveRecordingSeriesAsync(asset.RecordingOrderId ?? 0,
                DeleteRelatedRecording.RemoveSchedule))
            {
                var toastMessage = stringsService.Format("sdk.serieScheduleDeleteInfo");
                toastService.ShowToast(toastMessage);
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Example: with network PVR enabled, an asset with IsScheduled true and IsRecorded false
        /// shows only the delete-schedule icon among the first three, and one with both false shows
        /// the schedule icon. With the configuration flag off, all four icons are hidden.
        /// </summary>
        public void SetRecordingVisibility(AssetLiveData asset, INetworkPvrIconVisibility iconVisibility)
        {
            var isDvrEnabled = configurationContainer.Configuration.IsNetworkPvrEnabled;

            iconVisibility.IsScheduleNetworkRecordVisible = isDvrEnabled && asset.IsRecorded is false &&
                                                            asset.IsScheduled is false;
            iconVisibility.IsDeleteNetworkRecordingVisible = isDvrEnabled && asset.IsRecorded;
            iconVisibility.IsDeleteScheduleRecordVisible = isDvrEnabled && asset.IsScheduled;
            iconVisibility.IsDeleteScheduleSeriesRecordVisible = isDvrEnabled && asset.IsSeriesScheduled;
        }

        /// <summary>
        /// Schedules a local recording by Codename, passing false as the repository's second
        /// argument, and on success marks the stored asset as scheduled.
        /// </summary>
        public async Task<bool> ScheduleLocalRecordingAsync(string assetId, ILocalPvrIconVisibility iconVisibility)
        {
            var result = false;

            using var realmAsset = liveDataDb.Find<AssetLiveData>(assetId);
            var asset = realmAsset.Item;

            if (asset is null)
            {
                Logger.Break("That shouldn't happen");
                return result;
            }

            var recordingsResult = await tilesDtoRepository.ScheduleLocalRecordingAsync(
                new VellaTix.Sdk.Abstractions.Contracts.Messages.ExternalEntityIdentifier
                {
                    Codename = asset.Codename
                }, 
                false
            );

            if (recordingsResult.Success)
            {
                // The asset is looked up again after the await, and this fresh handle is the one
                // written to below.
                using var scheduledRealmAsset = liveDataDb.Find<AssetLiveData>(assetId);
                asset = scheduledRealmAsset.Item;

                if (asset is null)
                {
                    Logger.Break("That shouldn't happen");
                    return result;
                }

                // The saved RecordingId is what RemoveLocalRecordingAsync later sends to the
                // server to delete this recording.
                liveDataDb.Write(() =>
                {
                    asset.RecordingId = recordingsResult.RecordingId;
                    asset.IsScheduled = true;
                });

                iconVisibility.IsDeleteLocalRecordVisible = true;
                iconVisibility.IsLocalScheduleRecordVisible = false;
                result = true;

                var currentDate = serverTime.Now;
                // Example: at 19:45, a Start of 20:10 is earlier than 20:15, so the might-fail
                // warning is shown, while a Start of 20:30 gets the normal scheduled toast. A
                // programme that has already started also gets the warning.
                var hasStartedToExpire = asset.Start < currentDate + halfHour;

                var messageKey = hasStartedToExpire
                    ? "sdk.warningScheduleRequestMightFail"
                    : "sdk.scheduledRecordingsLocal";
                var toastMessage = stringsService.Format(messageKey);
                toastService.ShowToast(toastMessage);
            }
            else
            {
                // Unlike the network paths, the whole result object is passed to the error manager
                // along with the codename.
                await recordingErrorManager.HandleErrorAsync(
                    recordingsResult.MessageCodename, recordingsResult);
            }

            return result;
        }

        public async Task<bool> RemoveLocalRecordingAsync(string assetId, ILocalPvrIconVisibility iconVisibility)
        {
            var result = false;

            using var realmAsset = liveDataDb.Find<AssetLiveData>(assetId);
            var asset = realmAsset.Item;

            if (asset is null)
            {
                Logger.Break("That shouldn't happen");
                return result;
            }
            var recordingId = asset.RecordingId;

            // Awaits resume on the caller's context, so the icon and toast updates below run on
            // the UI thread.
            var isConfirmed = await IsRemoveLocalRecordingConfirmedAsync(asset);

            if (!isConfirmed)
                return result;

            var (isResultValid, statusCode) =
                await tilesDtoRepository.RemoveLocalRecordingAsync(recordingId);

            if (isResultValid)
            {
                iconVisibility.IsLocalScheduleRecordVisible = true;
                iconVisibility.IsDeleteLocalRecordVisible = false;

                // Clears every recording flag, including series scheduling and the order id, so
                // the stored asset returns to an unrecorded state.
                liveDataDb.Update<AssetLiveData>(assetId, data =>
                {
                    data.IsRecorded = false;
                    data.IsScheduled = false;
                    data.IsSeriesScheduled = false;
                    data.RecordingOrderId = 0;
                });

                var toastMessage = stringsService.Format("sdk.recordDelete");
                toastService.ShowToast(toastMessage);
                result = true;
            }
            else
            {
                var toastMessage = stringsService.Format("sdk.unhandledException", new { statusCode });
                toastService.ShowToast(toastMessage);
            }

            return result;
        }

        /// <summary>
        /// The user is asked only when the asset is scheduled; otherwise removal goes ahead without
        /// a prompt. The method returns the alert's answer.
        /// </summary>
        private async Task<bool> IsRemoveLocalRecordingConfirmedAsync(AssetLiveData asset)
        {
            if (!asset.IsScheduled)
                return true;

            var assetTitle = asset.Title;

            return await alertService.DisplayAlertAsync(stringsService.Format("sdk.cancelScheduledRecording"),
                stringsService.Format("sdk.recordDeleteQuestion", new { assetTitle }), stringsService.Format("sdk.ok"),
                stringsService.Format("sdk.cancel"));
        }

        /// <summary>
        /// The user is asked only when the asset is recorded, or is scheduled with a Stop already
        /// in the past; a scheduled future or on-air programme is cancelled without a prompt.
        /// Example: scheduled, Stop at 20:00 and now 20:10 shows the alert.
        /// </summary>
        private async Task<bool> IsRemoveNetworkRecordingConfirmedAsync(AssetLiveData asset)
        {
            var result = true;

            if (asset.IsRecorded || (asset.IsScheduled && asset.Stop < serverTime.Now))
            {
                var assetTitle = asset.Title;
                result = await alertService.DisplayAlertAsync(stringsService.Format("sdk.removeRecording"),
                    stringsService.Format("sdk.recordDeleteQuestion", new { assetTitle }), stringsService.Format("sdk.remove"),
                    stringsService.Format("sdk.cancel"));
            }

            return result;
        }
    }
}

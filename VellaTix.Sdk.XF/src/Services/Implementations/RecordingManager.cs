/*
 * Schedules and removes network and local recordings for a live-data asset. Each public method
 * looks the asset up in the live-data store by id, calls the tiles repository, writes the returned
 * ids and flags back into the store, shows a toast and sets flags on the caller's icon-visibility
 * object. A failed schedule goes to the recording error manager, while a failed removal shows a
 * generic toast carrying the result code. Removing a recorded or already-ended network recording,
 * or a scheduled local one, first asks the user through an alert. After series changes,
 * SetRecordingVisibility recomputes the network icon flags from the stored asset, the
 * configuration and the user profile.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.RealmDb;
using VellaTix.Sdk.Portable.Repositories;
using VellaTix.Sdk.Portable.Repositories.LiveData;
using VellaTix.Sdk.Portable.Utils;
using Realms;

namespace VellaTix.Sdk.XF.Services.Implementations
{
    public class RecordingManager : IRecordingManager
    {
        private readonly IAlertService alertService;
        private readonly IRecordingErrorManager recordingErrorManager;
        private readonly IStringsService stringsService;
        private readonly ITilesDtoRepository tilesDtoRepository;
        private readonly IToastService toastService;
        private readonly ILiveDataDb liveDataDb;
        private readonly ILiveDataPermissions liveDataPermissions;
        private readonly IConfigurationContainer<Portable.Data.TalladexSdkConfiguration> configurationContainer;
        private readonly IServerTime serverTime;
        private readonly IUserManager userManager;
        /// <summary>
        /// Used only by ScheduleLocalRecordingAsync: a start earlier than now plus this span picks
        /// the warning toast. For example, with server time 20:00 a programme starting at 20:20 is
        /// before 20:30 and gets the warning.
        /// </summary>
        private readonly TimeSpan halfHour = new TimeSpan(0,30,0);
        public RecordingManager(IAlertService alertService,
            IRecordingErrorManager recordingErrorManager,
            IStringsService stringService,
            ITilesDtoRepository tilesDtoRepository,
            IToastService toastService,
            ILiveDataDb liveDataDb,
            ILiveDataPermissions liveDataPermissions,
            IConfigurationContainer<Portable.Data.TalladexSdkConfiguration> configurationContainer,
            IServerTime serverTime, 
            IUserManager userManager)
        {
            this.alertService = alertService;
            this.recordingErrorManager = recordingErrorManager;
            stringsService = stringService;
            this.tilesDtoRepository = tilesDtoRepository;
            this.toastService = toastService;
            this.liveDataDb = liveDataDb;
            this.liveDataPermissions = liveDataPermissions;
            this.configurationContainer = configurationContainer;
            this.serverTime = serverTime;
            this.userManager = userManager;
        }

        /// <inheritdoc/>
        public async Task<bool> ScheduleRecordingActionAsync(string assetId, INetworkPvrIconVisibility iconVisibility)
        {
            var returnValue = false;

            // The pair from Find deconstructs into the realm and the found asset, with the asset
            // null when the id is missing. It is disposed when the block ends, so the asset read
            // here is not used after that.
            using(var realmAssetPair = liveDataDb.Find<AssetLiveData>(assetId))
            {
                var (_, liveData) = realmAssetPair;
                // A missing asset returns false before any repository call, so no toast is shown
                // and no icon flags are touched.
                if(liveData is null)
                {
                    Logger.Break("This shouldn't happen");
                    return false;
                }

                // Only the codename goes to the repository. The recording id it returns is written
                // to the stored asset further down.
                var result = await tilesDtoRepository.ScheduleRecordingAsync(new ExternalEntityIdentifier { Codename = liveData.Codename });
                if(result.Success)
                { // Recording scheduled successfully => schedule succeed
                    // The asset is looked up again after the await. The write below then uses this
                    // fresh realm and object rather than the ones read before the repository call.
                    using(var realmItemPair = liveDataDb.Find<AssetLiveData>(assetId))
                    {
                        var (realm, assetLiveData) = realmItemPair;
                        if(assetLiveData is null)
                        {
                            Logger.Break("This shouldn't happen");
                            return false;
                        }

                        // The recording id and the recorded or scheduled flag are set inside one
                        // write transaction. The toast and the permission refresh happen only
                        // after the commit.
                        using(var transaction = realm.BeginWrite())
                        {
                            assetLiveData.RecordingId = result.RecordingId;

                            var message = default(string);
                            // The choice depends on whether the programme has already ended by
                            // server time. For example, Stop 21:00 with now at 21:05 takes this
                            // branch: the asset is marked recorded, only the delete-recording icon
                            // shows, and the toast says it was recorded. Stop 22:00 takes the else
                            // branch: the asset is marked scheduled and the delete-schedule icon
                            // shows.
                            if(assetLiveData.Stop < serverTime.Now)
                            { // if the asset is in past
                                iconVisibility.IsDeleteScheduleRecordVisible = false;
                                iconVisibility.IsDeleteNetworkRecordingVisible = true;
                                iconVisibility.IsScheduleNetworkRecordVisible = false;

                                // Both this branch and the future-programme branch return true.
                                returnValue = true;

                                message ="sdk.programWasRecorded";
                                assetLiveData.IsRecorded = true;
                            }
                            else
                            {
                                iconVisibility.IsDeleteScheduleRecordVisible = true;
                                iconVisibility.IsDeleteNetworkRecordingVisible = false;
                                iconVisibility.IsScheduleNetworkRecordVisible = false;

                                returnValue = true;

                                message = "sdk.programSetToRecord";
                                assetLiveData.IsScheduled = true;
                            }

                            // Committing before the toast and the awaited permission update means
                            // the stored flags are already written when permissions for the asset
                            // are refreshed.
                            transaction.Commit();

                            var toastMessage = stringsService.Format(message);
                            toastService.ShowToast(toastMessage);

                            await liveDataPermissions.UpdatePermission(assetId);
                        }

                        return returnValue;
                    }
                    
                }

                // Reached only when the repository reported failure, so returnValue is still false
                // here.
                await recordingErrorManager.HandleErrorAsync(result.MessageCodename);
                return returnValue;
            }
        }

        /// <inheritdoc/>
        public async Task<bool> RemoveRecordingActionAsync(string assetId, INetworkPvrIconVisibility iconVisibility=null)
        {
            var result = false;
            using(var realmItemPair = liveDataDb.Find<AssetLiveData>(assetId))
            {
                var asset = realmItemPair.Item;
                if(asset is null)
                {
                    Logger.Break("That shouldn't happen");
                    return result;
                }

                // The recording id is read before the confirmation await, so removal uses the id
                // that was stored when the method was entered.
                var recordingId = asset.RecordingId;
                // If the user declines, the method returns false without contacting the repository
                // or changing anything.
                if(!await IsRemoveNetworkRecordingConfirmedAsync(asset))
                    return result;

                // On failure the raw result code is passed as a named value into the formatted
                // unhandled-exception text, and nothing in the store changes.
                var (resultSuccess, orginalResultCode) = await tilesDtoRepository.RemoveRecordingAsync(recordingId);
                if(!resultSuccess)
                {
                    toastService.ShowToast(stringsService.Format("sdk.unhandledException", new { orginalResultCode }));
                    return result;
                }

                // The visibility object is optional here. When it is null, only the store and the
                // toast are updated.
                if(iconVisibility is not null)
                {
                    iconVisibility.IsDeleteNetworkRecordingVisible = false;
                    iconVisibility.IsDeleteScheduleRecordVisible = false;
                    iconVisibility.IsScheduleNetworkRecordVisible=true;
                }

                var toastMessage = default(string);
                var assetType = default(AssetType);

                // The lambda clears both flags and also records the asset type. The type is
                // derived from server time against the stored Start and Stop, and it selects the
                // toast text below.
                liveDataDb.Update<AssetLiveData>(
                assetId,
                (assetLiveData) =>
                {
                    assetLiveData.IsScheduled = false;
                    assetLiveData.IsRecorded = false;
                    assetType = EpgUtil.GetAssetType(serverTime.Now, assetLiveData.Start, assetLiveData.Stop);
                });

                // For example, Start 18:00 and Stop 19:00 with now at 18:30 would be expected to
                // give Current and the "current" cancel toast. The actual classification is done
                // by EpgUtil.GetAssetType.
                switch(assetType)
                {
                    case AssetType.Past:
                        toastMessage =  "sdk.npvrCancelRecordingToastPast";
                        break;

                    case AssetType.Current:
                        toastMessage =  "sdk.npvrCancelRecordingToastCurrent";
                        break;

                    case AssetType.Future:
                        toastMessage =  "sdk.npvrCancelRecordingToastFuture";
                        break;
                }
                toastService.ShowToast(stringsService.Format(toastMessage));
                result = true;

                return result;
            }
        }

        public async Task<bool> ScheduleSeriesRecordingActionAsync(string assetId, INetworkPvrIconVisibility iconVisibility)
        {
            var result = false;

            // The using declaration keeps this pair alive until the method returns, including
            // across the awaits below.
            using var itemPair = liveDataDb.Find<AssetLiveData>(assetId);
            var (_, assetLiveData) = itemPair;
            if(assetLiveData is null)
            {
                Logger.Break("This shouldn't happen");
                return false;
            }

            // Assets without series recording enabled return false straight away. No repository
            // call is made and the icon flags are left unchanged.
            if(!assetLiveData.IsSeriesRecordingEnabled)
            {
                return result;
            }

            // The series id and codename are copied out before the await, so the filter below uses
            // plain values rather than the stored object.
            var seriesId = assetLiveData.SeriesId;
            var identifier = new ExternalEntityIdentifier { Codename = assetLiveData.Codename };
            var recordingsResult = await tilesDtoRepository.ScheduleSeriesRecordingAsync(identifier);
            if(recordingsResult.Success)
            { // Recording scheduled successfully => schedule succeed
                // With a series id, every stored asset in that series gets the order id inside one
                // transaction. Without one, only the requested asset is updated.
                using(var allAssetsPair = liveDataDb.GetAll<AssetLiveData>())
                {
                    if(!String.IsNullOrEmpty(seriesId))
                    {
                        var (realm, allAssets) = allAssetsPair;
                        var filteredData = allAssets
                            .Where(x => x.SeriesId == seriesId);
                        using(var transaction = realm.BeginWrite())
                        {
                            foreach(var data in filteredData)
                            {
                                data.RecordingOrderId = recordingsResult.RecordingOrderId;
                                // Success is always true inside this branch, so every matching
                                // asset ends up marked as series-scheduled.
                                data.IsSeriesScheduled = recordingsResult.Success;
                            }

                            transaction.Commit();
                        }
                    }
                    else
                    {
                        liveDataDb.Update<AssetLiveData>(
                            assetId,
                            asset =>
                            {
                                asset.RecordingOrderId = recordingsResult.RecordingOrderId;
                                asset.IsSeriesScheduled = true;
                            });
                    }

                    result = true;
                }

                // As after a removal: the asset is synced again, so it takes the recording the order made of it.
                await liveDataPermissions.UpdatePermission(assetId).ConfigureAwait(false);
            }

            else
            {
                await recordingErrorManager.HandleErrorAsync(recordingsResult.MessageCodename);
            }

            // The asset is read again and its icon flags are recomputed from stored state on both
            // success and failure. If the asset is no longer stored, the flags are left as they
            // were.
            using(var liveDataPair = liveDataDb.Find<AssetLiveData>(assetId))
            {
                var (_, liveData) = liveDataPair;
                if(liveData is null)
                    return result;

                SetRecordingVisibility(liveData, iconVisibility);

                return result;
            }
        }

        public async Task<bool> RemoveRecordingSeriesActionAsync(AssetLiveData asset, INetworkPvrIconVisibility iconVisibility)
        {
            bool result = false;
            var assetId = asset.Id;
            var seriesId = asset.SeriesId;
            // A null order id is sent as 0. If the repository call fails, the method returns false
            // with no toast, no store change and no icon update.
            if(!await tilesDtoRepository.RemoveRecordingSeriesAsync(asset.RecordingOrderId ?? 0, DeleteRelatedRecording.All))
            {
                return result;
            }

            var message = stringsService.Format("sdk.serieScheduleDeleteInfo");
            toastService.ShowToast(message);
            result = true;

            // Mirrors series scheduling: assets sharing the series id get order id 0 and lose the
            // series flag. An asset without a series id only has its flag cleared, and its order
            // id is not touched.
            if(!String.IsNullOrEmpty(seriesId))
            {
                using(var allAssetsPair = liveDataDb.GetAll<AssetLiveData>())
                {
                    var (realm, allAssets) = allAssetsPair;
                    var filteredData = allAssets
                        .Where(x => x.SeriesId == seriesId);
                    using(var transaction = realm.BeginWrite())
                    {
                        foreach(var data in filteredData)
                        {
                            data.RecordingOrderId = 0;
                            data.IsSeriesScheduled = false;
                        }

                        transaction.Commit();
                    }
                }
            }

            else
            {
                liveDataDb.Update<AssetLiveData>(
                assetId,
                assetLiveData =>
                {
                   assetLiveData.IsSeriesScheduled = false;
                });
            }

            await liveDataPermissions.UpdatePermission(assetId).ConfigureAwait(continueOnCapturedContext: false);

            // The icon flags are recomputed from a fresh lookup by id. The asset object passed in
            // is not used for this.
            using(var liveDataPair = liveDataDb.Find<AssetLiveData>(assetId))
            {
                var liveData = liveDataPair.Item;
                if(liveData is null)
                    return result;

                SetRecordingVisibility(liveData, iconVisibility);
                return result;
            }

        }

        /// <inheritdoc/>
        public void SetRecordingVisibility(AssetLiveData asset, INetworkPvrIconVisibility iconVisibility)
        {
            // Network recording counts as enabled only when the configuration allows it and the
            // user profile has the agreement. When either is missing, every flag set in this
            // method ends up false.
            var isNetworkPvrEnabled = configurationContainer.Configuration.IsNetworkPvrEnabled && !userManager.UserProfile.NpvrAgreementMissing;

            // Schedule shows only for assets that are neither recorded nor scheduled.
            // Delete-recording and delete-schedule each follow their own stored flag.
            iconVisibility.IsScheduleNetworkRecordVisible = isNetworkPvrEnabled && !asset.IsRecorded && !asset.IsScheduled;
            iconVisibility.IsDeleteNetworkRecordingVisible = isNetworkPvrEnabled && asset.IsRecorded;
            iconVisibility.IsDeleteScheduleRecordVisible = isNetworkPvrEnabled && asset.IsScheduled;
            iconVisibility.IsDeleteScheduleSeriesRecordVisible = isNetworkPvrEnabled && asset.IsSeriesScheduled;

            // Depends on the flags just computed, so it must stay below them. For example, for a
            // logged-in user on an npvr-enabled asset that is already recorded, the section shows
            // even when CanRecordNetworkPvr is false.
            iconVisibility.IsNetworkRecordSectionVisible =
                userManager.IsLoggedIn &&
                isNetworkPvrEnabled &&
                asset.IsNpvrEnabled &&
                (iconVisibility.IsDeleteNetworkRecordingVisible ||
                 asset.CanRecordNetworkPvr ||
                 iconVisibility.IsScheduleNetworkRecordVisible ||
                 iconVisibility.IsDeleteScheduleRecordVisible);

            // Series scheduling shows either when a series schedule already exists, so it can be
            // deleted, or when the asset allows series recording.
            iconVisibility.IsScheduleSeriesRecordVisible =
                userManager.IsLoggedIn &&
                isNetworkPvrEnabled &&
                asset.IsSeriesRecordingEnabled &&
                (iconVisibility.IsDeleteScheduleSeriesRecordVisible ||
                 asset.CanRecordSeriesNetworkPvr);

            // If recording is not available => hide buttons
            if(asset.AssetType == Abstractions.Data.AssetType.Past && !asset.IsCatchupEnabled)
            {
                // Only the schedule icon and the section are forced off. The delete flags computed
                // above keep their values.
                iconVisibility.IsScheduleNetworkRecordVisible = false;
                iconVisibility.IsNetworkRecordSectionVisible = false;
            }
        }

        /// <inheritdoc/>
        public async Task<bool> ScheduleLocalRecordingAsync(string assetId, ILocalPvrIconVisibility iconVisibility)
        {
            var result = false;

            using(var realmItemPair = liveDataDb.Find<AssetLiveData>(assetId))
            {
                var asset = realmItemPair.Item;
                if(asset is null)
                {
                    Logger.Break("That shouldn't happen");
                    return result;
                }

                // As with network scheduling, only the codename identifies the programme to the
                // repository.
                var recordingsResult = await tilesDtoRepository.ScheduleLocalRecordingAsync(new ExternalEntityIdentifier { Codename = asset.Codename }, false);
                if(recordingsResult.Success)
                { // Recording scheduled successfully => schedule succeed
                    // The asset is looked up again after the await. The write then targets this
                    // fresh object rather than the one read before the repository call.
                    using(var localItemPair = liveDataDb.Find<AssetLiveData>(assetId))
                    {
                        asset = localItemPair.Item;
                        if(asset is null)
                        {
                            Logger.Break("That shouldn't happen");
                            return result;
                        }

                        // Write applies the lambda to the object already fetched, whereas Update
                        // takes an id as in the other methods.
                        liveDataDb.Write(() =>
                        {
                            asset.RecordingId = recordingsResult.RecordingId;
                            asset.IsScheduled = true;
                        });

                        // Only the two local icons are set here. The network flags are not
                        // touched.
                        iconVisibility.IsDeleteLocalRecordVisible = true;
                        iconVisibility.IsLocalScheduleRecordVisible = false;

                        result = true;

                        // The toast reflects how close the start is to now. A near start gets the
                        // warning text, but the scheduling itself has already succeeded and result
                        // stays true.
                        var message = asset.Start < serverTime.Now + halfHour ? "sdk.warningScheduleRequestMightFail" : "sdk.scheduledRecordingsLocal";
                        toastService.ShowToast(stringsService.Format(message));
                    }
                }

                else
                    await recordingErrorManager.HandleErrorAsync(recordingsResult.MessageCodename, recordingsResult);

                return result;
            }
        }

        /// <inheritdoc/>
        public async Task<bool> RemoveLocalRecordingAsync(string assetId, ILocalPvrIconVisibility iconVisibility = null)
        {
            bool result = false;
            using(var realmItemPair = liveDataDb.Find<AssetLiveData>(assetId))
            {
                var asset = realmItemPair.Item;
                if(asset is null)
                {
                    Logger.Break("That shouldn't happen");
                    return result;
                }

                int recordingId = asset.RecordingId;
                // The awaits below resume on the captured context, so the icon and toast updates
                // run on the UI context.
                if(!await IsRemoveLocalRecordingConfirmedAsync(asset))
                    return result;

                // Only the id read before the confirmation is sent. The stored asset is not read
                // again until the update below.
                var (resultSuccess, orginalResultCode) = await tilesDtoRepository.RemoveLocalRecordingAsync(recordingId);
                if(resultSuccess)
                {
                    if(iconVisibility is not null)
                    {
                        iconVisibility.IsLocalScheduleRecordVisible = true;
                        iconVisibility.IsDeleteLocalRecordVisible = false;
                    }

                    // Removing a local recording clears the series flag and the order id as well
                    // as the recorded and scheduled flags.
                    liveDataDb.Update<AssetLiveData>(
                    assetId,
                    data =>
                    {
                        data.IsRecorded = false;
                        data.IsScheduled = false;
                        data.IsSeriesScheduled = false;
                        data.RecordingOrderId = 0;
                    });

                    var message = stringsService.Format("sdk.recordDelete");
                    toastService.ShowToast(message);

                    result = true;
                }

                else
                    toastService.ShowToast(stringsService.Format("sdk.unhandledException", new { orginalResultCode }));

                return result;
            }
        }

        /// <summary>
        /// Confirmation is needed only for scheduled assets. Anything else is removed without a
        /// prompt, and otherwise the alert's bool result decides.
        /// </summary>
        private async Task<bool> IsRemoveLocalRecordingConfirmedAsync(AssetLiveData asset)
        {
            if(!asset.IsScheduled)
                return true;

            var title = asset.Title;

            return await alertService.DisplayAlertAsync(stringsService.Format("sdk.cancelScheduledRecording"), stringsService.Format("sdk.recordDeleteQuestion", new { title }), stringsService.Format("sdk.ok"), stringsService.Format("sdk.cancel"));
        }

        /// <summary>
        /// Prompts when the asset is recorded, or when it is scheduled and its Stop has already
        /// passed by server time. For example, scheduled with Stop 19:00 at 19:30 asks first, while
        /// a scheduled future programme is removed without asking.
        /// </summary>
        private async Task<bool> IsRemoveNetworkRecordingConfirmedAsync(AssetLiveData asset)
        {
            bool confirmed = true;
            if(asset.IsRecorded || (asset.IsScheduled && asset.Stop < serverTime.Now))
            { // i.e. is recorded || is recorded now
                var title = asset.Title;
                confirmed = await alertService.DisplayAlertAsync(stringsService.Format("sdk.removeRecording"), stringsService.Format("sdk.recordDeleteQuestion", new { title }), stringsService.Format("sdk.remove"), stringsService.Format("sdk.cancel"));
            }

            return confirmed;
        }
    }
}

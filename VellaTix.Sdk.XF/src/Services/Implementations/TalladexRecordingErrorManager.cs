/*
 * Turns recording-scheduling error codenames into user-facing responses. On insufficient quota,
 * the user is asked first; if they agree, the popup is closed, the player scope is torn down and
 * the app navigates to network recordings. On a local PVR conflict, the first conflicting
 * recording is shown; if the user agrees, a local recording is scheduled for the asset of the
 * current asset controller. A service error shows a toast. A failed reschedule goes back through
 * HandleErrorAsync, so a fresh conflict prompts again.
 */
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Repositories;
using VellaTix.Sdk.Portable.RealmDb;
using VellaTix.Sdk.XF.Controllers;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace VellaTix.Sdk.XF.Services.Implementations
{
    public class TalladexRecordingErrorManager : IRecordingErrorManager
    {
        readonly IAlertService alertService;
        readonly INavigationService navigationService;
        readonly IPlayerEventFactory playerEventFactory;
        readonly ITilesDtoRepository tilesDtoRepository;
        readonly ILiveDataDb liveDataDb;
        readonly IStringsService stringsService;
        readonly IToastService toastService;

        public TalladexRecordingErrorManager(
            IAlertService alertService,
            INavigationService navigationService,
            IPlayerEventFactory playerEventFactory,
            ITilesDtoRepository tilesDtoRepository,
            ILiveDataDb liveDataDb,
            IStringsService stringsService,
            IToastService toastService)
        {
            this.alertService = alertService;
            this.navigationService = navigationService;
            this.playerEventFactory = playerEventFactory;
            this.stringsService = stringsService;
            this.tilesDtoRepository = tilesDtoRepository;
            this.liveDataDb = liveDataDb;
            this.toastService = toastService;
        }

        public async Task HandleErrorAsync(string errorCodename, ScheduleRecordingResult scheduleRecordingResult)
        {
            // Codenames are matched exactly and case-sensitively; any other value, including null,
            // reaches the default branch and does nothing.
            switch (errorCodename) 
            {
                case "quota_insufficient":
                    await HandleQuotaInsufficientAsync();
                    break;
                case "local_pvr_recordings_conflict":
                    await HandleLocalPvrRecordingsConflictAsync(scheduleRecordingResult);
                    break;
                case "recording_service_error":
                    toastService.ShowToast(stringsService.Format("sdk.generalErrorTryAgain"));
                    break;
                default: break;
            }
        }

        async Task HandleQuotaInsufficientAsync()
        {
            var continueDeletingOldestRecording = await alertService.DisplayAlertAsync(
                stringsService.Format("sdk.insufficientSpace"),
                $"{stringsService.Format("sdk.insufficientSpaceMessage")} {stringsService.Format("sdk.deleteOldRecordings")}",
                stringsService.Format("sdk.myRecordings"),
                stringsService.Format("sdk.cancel"));

            // On confirmation the three steps run in order: the popup closes, then the
            // "DestroyPlayerScope" command runs, then navigation happens.
            if (continueDeletingOldestRecording)
            {
                await navigationService.NavigationPopups.ClosePopupAsync();
                await playerEventFactory.ExecuteAsync("DestroyPlayerScope");
                await GoToNetworkRecordingsAsync();
            }
        }

        async Task HandleLocalPvrRecordingsConflictAsync(ScheduleRecordingResult scheduleRecordingResult)
        {
            // Takes the first conflict that carries a Recording. A null result, a null list or no
            // match leaves conflict null, and the title and time in the message are then null.
            var conflict = scheduleRecordingResult?.ConflictingRecordings?.FirstOrDefault(c => c.Recording is not null);

            var recordAgain = await alertService.DisplayAlertAsync(
                stringsService.Format("sdk.localPvrRecordingsConflictLabel"),
                stringsService.Format("sdk.localPvrRecordingsConflict", new { Title = conflict?.Recording?.Program?.Title,
                    Time = conflict?.Recording?.Program?.Start.LocalDateTime.ToString("HH:mm"), Channel = conflict?.Channel.Title }),
                stringsService.Format("sdk.scheduleRecording"),
                stringsService.Format("sdk.cancel"));

            if (!recordAgain) 
                return;
            // Rescheduling needs the asset the user is viewing, so a confirmation given while
            // another kind of controller is current does nothing.
            if (navigationService.CurrentController is not IAssetController assetController)
                return;
            using var assetLiveDataRef = liveDataDb.Find<AssetLiveData>(assetController.Model.CurrentAssetId);
            var asset = assetLiveDataRef.Item;
            
            if (asset == null)
            {
                Logger.Break("that shouldn't happen");
                return;
            }
            var codename = asset.Codename;
            // The recording is scheduled by the asset's codename, not by its id.
            var recordingsResult = await tilesDtoRepository.ScheduleLocalRecordingAsync(
                new ExternalEntityIdentifier { Codename = codename }, true);
            if (recordingsResult.Success)
            {
                // On success the stored asset gets the new recording id and is marked as
                // scheduled. The controller model then swaps the visible action from scheduling to
                // deleting the local recording.
                liveDataDb.Update<AssetLiveData>(assetController.Model.CurrentAssetId, 
                    asset => 
                {
                    asset.RecordingId = recordingsResult.RecordingId;
                    asset.IsScheduled = true;
                });
                assetController.Model.IsDeleteLocalRecordVisible = true;
                assetController.Model.IsLocalScheduleRecordVisible = false;
                toastService.ShowToast(stringsService.Format("sdk.scheduledRecordingsLocal"));
            }
            else
            {
                // The failure's codename is sent back to the dispatcher. A repeated conflict shows
                // this dialog again, and each retry costs one more user confirmation.
                await HandleErrorAsync(recordingsResult.MessageCodename, recordingsResult);
            }
        }

        async Task GoToNetworkRecordingsAsync()
        {
            await navigationService.NavigationPages.NavigateToAsync("NetworkRecordings");
        }
    }
}

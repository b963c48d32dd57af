/*
 * Turns PVR recording error codenames into localized alert dialogs and maps the user's answer to a
 * PvrErrorAction. Both public handlers rebuild the error table through GetErrorsList, filling
 * message placeholders from a recording, then pick one entry by codename. Two-button entries go
 * through ShowDisplayAlertAsync, where confirming yields RepeatRequest or Overwrite by codename.
 * Single-button entries only inform and yield Cancel. An unmatched codename falls back to the
 * schedule-recording entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class HandlePvrErrorsService : IHandlePvrErrorsService
    {
        /// <summary>
        /// Resolves localization keys; some calls also pass an anonymous object whose Title, Time
        /// and Channel feed the message.
        /// </summary>
        protected readonly IStringsService stringService;
        protected readonly IAlertService alertService;

        public HandlePvrErrorsService(IStringsService stringService, IAlertService alertService)
        {
            this.stringService = stringService;
            this.alertService = alertService;
        }

        public async Task<PvrErrorAction> HandlePvrErrorAsync(string errorCodename, List<ConflictingRecording> conflictRecordings)
        {
            // Cancel stays the result when errorCodename is null or whitespace, and then no alert
            // is shown at all.
            var returnValue = PvrErrorAction.Cancel;
            var inputRecord = new InputRecord();

            // Only the first conflicting recording supplies the placeholders. An empty list leaves
            // all three null, and a null list keeps the default InputRecord. A program from 20:00
            // to 21:30 gives Time "20:00-21:30".
            if (conflictRecordings != null)
            {
                inputRecord = new InputRecord
                {
                    Title = conflictRecordings.Select(x => x.Recording.Program.Title).FirstOrDefault(),
                    Channel = conflictRecordings.Select(x => x.Channel.Title).FirstOrDefault(),
                    Time = conflictRecordings.Select(x => $"{x.Recording.Program.Start:HH:mm}" +
                        $"-{x.Recording.Program.Stop:HH:mm}").FirstOrDefault()
                };
            }

            if (!string.IsNullOrWhiteSpace(errorCodename))
            {
                // The table is rebuilt on each call so the conflict and delete messages carry this
                // call's record values.
                var errorCodes = GetErrorsList(inputRecord);
                // Exact, case-sensitive match; no match leaves errorModel null, which
                // CheckErrorTypeAsync turns into the fallback.
                var errorModel = errorCodes.FirstOrDefault(x => x.ErrorCodename == errorCodename);

                returnValue = await CheckErrorTypeAsync(errorModel, errorCodes);
            }

            return returnValue;
        }

        public async Task<PvrErrorAction> HandlePvrDeleteErrorAsync(bool fullFail, InputRecord inputRecord)
        {
            var errorModels = GetErrorsList(inputRecord);
            // Full failure picks delete_error, whose message names the record; partial failure
            // picks delete_one_error, whose message ignores it. Both codenames exist in the table,
            // so errorModel is not null here.
            var errorModel = fullFail
                ? errorModels.FirstOrDefault(x => x.ErrorCodename == "delete_error")
                : errorModels.FirstOrDefault(x => x.ErrorCodename == "delete_one_error");

            return await ShowDisplayAlertAsync(errorModel);
        }

        /// <summary>
        /// Lookups take the first entry with a matching codename, so each codename must appear
        /// once. Entries with an empty OK label are meant for the single-button path.
        /// </summary>
        private List<PvrErrorModel> GetErrorsList(InputRecord inputRecord)
        {
            return new List<PvrErrorModel>
            {
                new PvrErrorModel
                {
                    ErrorCodename = "channel_unpublished_error",
                    ErrorTitle = stringService.Format("sdk.generalRecordingErrorLabel"),
                    ErrorMessage = stringService.Format("sdk.channelUnpublishedError"),
                    ButtonOkLabel = string.Empty,
                    ButtonCancelLabel = stringService.Format("sdk.cancel")
                },
                new PvrErrorModel
                {
                    ErrorCodename = "not_found_local_pvr_recording_device",
                    ErrorTitle = stringService.Format("sdk.generalRecordingErrorLabel"),
                    ErrorMessage = stringService.Format("sdk.notFoundLocalPvrRecordingDevice"),
                    ButtonOkLabel = string.Empty,
                    ButtonCancelLabel = stringService.Format("sdk.cancel")
                },
                new PvrErrorModel
                {
                    ErrorCodename = "local_pvr_recordings_conflict",
                    ErrorTitle = stringService.Format("sdk.localPvrRecordingsConflictLabel"),
                    ErrorMessage = stringService.Format("sdk.localPvrRecordingsConflict", new
                    {
                        inputRecord.Title,
                        inputRecord.Time,
                        inputRecord.Channel
                    }),
                    ButtonOkLabel = stringService.Format("sdk.overrideRecord"),
                    ButtonCancelLabel = stringService.Format("sdk.dontChangeRecord")
                },
                new PvrErrorModel
                {
                    ErrorCodename = "schedule_recording_error",
                    ErrorTitle = stringService.Format("sdk.generalRecordingErrorLabel"),
                    ErrorMessage = stringService.Format("sdk.scheduleRecordingError"),
                    ButtonOkLabel = stringService.Format("sdk.repeatRequest"),
                    ButtonCancelLabel = stringService.Format("sdk.cancel")
                },
                new PvrErrorModel
                {
                    ErrorCodename = "delete_one_error",
                    ErrorTitle = stringService.Format("sdk.cancelRequestErrorLabel"),
                    ErrorMessage = stringService.Format("sdk.cancelRequestOneError"),
                    ButtonOkLabel = stringService.Format("sdk.repeatRequest"),
                    ButtonCancelLabel = stringService.Format("sdk.cancel")
                },
                new PvrErrorModel
                {
                    ErrorCodename = "delete_error",
                    ErrorTitle = stringService.Format("sdk.cancelRequestErrorLabel"),
                    ErrorMessage = stringService.Format("sdk.cancelRequestError", new
                    {
                        inputRecord.Title,
                        inputRecord.Time,
                        inputRecord.Channel
                    }),
                    ButtonOkLabel = stringService.Format("sdk.repeatRequest"),
                    ButtonCancelLabel = stringService.Format("sdk.cancel")
                }
            };
        }

        /// <summary>
        /// errorModel is dereferenced without a check, so callers must pass a non-null entry. A
        /// true result from DisplayAlertAsync is treated as the OK button.
        /// </summary>
        private async Task<PvrErrorAction> ShowDisplayAlertAsync(PvrErrorModel errorModel)
        {
            var returnValue = PvrErrorAction.Cancel;

            if (await alertService.DisplayAlertAsync(errorModel.ErrorTitle, errorModel.ErrorMessage, errorModel.ButtonOkLabel, errorModel.ButtonCancelLabel))
            {
                // Retryable codenames give RepeatRequest; among the callers shown, only
                // local_pvr_recordings_conflict reaches here and maps to Overwrite.
                var typesError = errorModel.ErrorCodename == "schedule_recording_error" ||
                    errorModel.ErrorCodename == "delete_error" ||
                    errorModel.ErrorCodename == "delete_one_error";
                returnValue = typesError ? PvrErrorAction.RepeatRequest : PvrErrorAction.Overwrite;
            }

            return returnValue;
        }

        private async Task<PvrErrorAction> CheckErrorTypeAsync(PvrErrorModel errorModel, List<PvrErrorModel> errorCodes)
        {
            PvrErrorAction returnValue;

            if (errorModel is not null)
            {
                // Only these two codenames get a choice here. Every other match, including the
                // delete codenames when they arrive through HandlePvrErrorAsync, gets a
                // dismiss-only dialog.
                if (errorModel.ErrorCodename == "schedule_recording_error" ||
                    errorModel.ErrorCodename == "local_pvr_recordings_conflict")
                {
                    returnValue = await ShowDisplayAlertAsync(errorModel);
                }
                else
                {
                    // This overload shows only the cancel label. Its result is not read, so the
                    // outcome is always Cancel.
                    await alertService.DisplayAlertAsync(
                        errorModel.ErrorTitle,
                        errorModel.ErrorMessage,
                        errorModel.ButtonCancelLabel);

                    returnValue = PvrErrorAction.Cancel;
                }
            }
            else
            {
                // An unknown codename such as "foo" shows the generic schedule error instead.
                // Pressing OK there returns RepeatRequest.
                errorModel = errorCodes.FirstOrDefault(x => x.ErrorCodename == "schedule_recording_error");
                returnValue = await ShowDisplayAlertAsync(errorModel);
            }

            return returnValue;
        }
    }
}
